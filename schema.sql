CREATE TABLE fase (id INTEGER PRIMARY KEY, nome TEXT);
CREATE TABLE check_point (id INTEGER PRIMARY KEY, fase_id INTEGER);
CREATE TABLE maracatux (id INTEGER PRIMARY KEY, num_vidas INTEGER, num_peixes INTEGER, check_point_id INTEGER);
CREATE TABLE slot (id INTEGER PRIMARY KEY, caminho_foto TEXT, foto BLOB);
