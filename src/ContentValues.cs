/*
 * Holds one row's column-name-to-value pairs. Table classes fill one per result row in findAll,
 * and Model reads them through keySet to build INSERT and UPDATE statements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace maracatuxsqlite
{
	public class ContentValues
	{
		private Dictionary<string, object> values;

		public ContentValues()
		{
			this.values = new Dictionary<string, object>();
		}

		/// <summary>
		/// Dictionary.Add is used, so putting a key that is already present throws
		/// ArgumentException.
		/// </summary>
		public void put(string key, object value)
		{
			this.values.Add(key, value);
		}

		public void putNull(string key)
		{
			this.values.Add(key, null);
		}

		public int size()
		{
			return this.values.Count;
		}

		public void remove(string key)
		{
			this.values.Remove(key);
		}

		public void clear()
		{
			this.values.Clear();
		}

		public bool containsKey(string key)
		{
			return this.values.ContainsKey(key);
		}

		public object get(string key)
		{
			// A missing key throws KeyNotFoundException, and so does getAsString.
			return this.values[key];
		}

		public string getAsString(string key)
		{
			object value = this.values[key];

			return (value == null) ? null : value.ToString();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			foreach (KeyValuePair<string, object> kvp in this.values)
			{
				// For example, {id=1, nome=x} gives "id=1 nome=x " with a trailing space, and a
				// null value prints as empty.
				sb.Append(kvp.Key + "=" + kvp.Value + " ");
			}

			return sb.ToString();
		}

		/// <summary>
		/// Returns the live dictionary, not a copy, so changes made through it alter this object.
		/// </summary>
		public Dictionary<string, object> keySet()
		{
			return this.values;
		}
	}
}
