// Stand-in for EasyExcel: EEDataManager, loads the tables into the row classes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace EasyExcel
{
    /// <summary>
    /// Each non-abstract EERowData subclass in the loaded assemblies has a table
    /// `Resources/EasyExcel/<TypeName>.txt`: tab-separated, first line the field names, then one row
    /// per line; int[]/float[]/string[] cells are comma-separated. The key is the [EEKeyField] field.
    /// </summary>
    public class EEDataManager
    {
        private class Table
        {
            public readonly List<EERowData> Rows = new List<EERowData>();
            public readonly Dictionary<int, EERowData> ByKey = new Dictionary<int, EERowData>();
        }

        private readonly Dictionary<Type, Table> tables = new Dictionary<Type, Table>();

        /// <summary>
        /// `loader` is accepted for the callers' sake; null (the only use) means the Resources tables.
        /// </summary>
        public EEDataManager(object loader)
        {
        }

        public void Load()
        {
            tables.Clear();
            foreach (Type type in RowTypes())
            {
                tables[type] = ReadTable(type);
            }
        }

        /// <summary>
        /// The row whose key is `key`, or null.
        /// </summary>
        public T Get<T>(int key) where T : EERowData
        {
            return TableOf(typeof(T)).ByKey.TryGetValue(key, out EERowData row) ? (T)row : null;
        }

        /// <summary>
        /// Every row in file order.
        /// </summary>
        public List<T> GetList<T>() where T : EERowData
        {
            return TableOf(typeof(T)).Rows.Cast<T>().ToList();
        }

        private Table TableOf(Type type)
        {
            if (!tables.TryGetValue(type, out Table table))
            {
                table = ReadTable(type);
                tables[type] = table;
            }
            return table;
        }

        private static IEnumerable<Type> RowTypes()
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (Type type in types)
                {
                    if (type.IsClass && !type.IsAbstract && typeof(EERowData).IsAssignableFrom(type))
                    {
                        yield return type;
                    }
                }
            }
        }

        private static Table ReadTable(Type type)
        {
            Table table = new Table();
            TextAsset asset = Resources.Load<TextAsset>("EasyExcel/" + type.Name);
            if (asset == null)
            {
                Debug.LogWarning("EasyExcel: no table EasyExcel/" + type.Name + "; it is empty.");
                return table;
            }
            string[] lines = asset.text.Replace("\r", "").Split('\n');
            int first = Array.FindIndex(lines, l => l.Trim().Length > 0);
            if (first < 0)
            {
                return table;
            }
            string[] names = lines[first].Split('\t').Select(n => n.Trim()).ToArray();
            FieldInfo[] columns = new FieldInfo[names.Length];
            for (int c = 0; c < names.Length; c++)
            {
                if (names[c].Length == 0)
                {
                    continue;
                }
                columns[c] = type.GetField(names[c], BindingFlags.Public | BindingFlags.Instance);
                if (columns[c] == null)
                {
                    throw new InvalidDataException("EasyExcel/" + type.Name + ": column '" + names[c] + "' is not a public field of " + type.FullName + ".");
                }
            }
            FieldInfo keyField = type.GetFields(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(f => f.IsDefined(typeof(EEKeyFieldAttribute), true));

            for (int i = first + 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                {
                    continue;
                }
                string[] cells = lines[i].Split('\t');
                EERowData row = (EERowData)Activator.CreateInstance(type);
                for (int c = 0; c < columns.Length; c++)
                {
                    if (columns[c] == null)
                    {
                        continue;
                    }
                    string cell = c < cells.Length ? cells[c].Trim() : "";
                    try
                    {
                        columns[c].SetValue(row, Parse(cell, columns[c].FieldType));
                    }
                    catch (FormatException e)
                    {
                        throw new InvalidDataException("EasyExcel/" + type.Name + " line " + (i + 1) + ", column " + names[c] + ": cannot read '" + cell + "' as " + columns[c].FieldType.Name + ".", e);
                    }
                }
                table.Rows.Add(row);
                if (keyField != null)
                {
                    int key = Convert.ToInt32(keyField.GetValue(row), CultureInfo.InvariantCulture);
                    if (table.ByKey.ContainsKey(key))
                    {
                        throw new InvalidDataException("EasyExcel/" + type.Name + " line " + (i + 1) + ": duplicate key " + key + ".");
                    }
                    table.ByKey.Add(key, row);
                }
            }
            return table;
        }

        private static object Parse(string cell, Type type)
        {
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                string[] parts = cell.Length == 0 ? new string[0] : cell.Split(',');
                Array array = Array.CreateInstance(element, parts.Length);
                for (int i = 0; i < parts.Length; i++)
                {
                    array.SetValue(Parse(parts[i].Trim(), element), i);
                }
                return array;
            }
            if (type == typeof(string))
            {
                return cell;
            }
            if (type == typeof(int))
            {
                return cell.Length == 0 ? 0 : int.Parse(cell, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }
            if (type == typeof(float))
            {
                return cell.Length == 0 ? 0f : float.Parse(cell, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            if (type == typeof(bool))
            {
                if (cell.Length == 0 || cell == "0" || cell.Equals("false", StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                if (cell == "1" || cell.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                throw new FormatException("not a bool");
            }
            throw new NotSupportedException("EasyExcel: field type " + type.Name + " is not supported (int, float, string, bool and their arrays are).");
        }
    }
}
