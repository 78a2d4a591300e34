using System;
using System.Data;
using System.IO;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace lib.json
{
    public class JsonUtil
    {
        /// <summary>
        /// The JSON of the fetched files, as an array with one element per file; an XML file is
        /// read as JSON.
        /// </summary>
        public static string convertFTPToDatatable(string[] a_files)
        {
            JArray _root = new JArray();
            foreach (string _file in a_files)
            {
                string _path = Path.IsPathRooted(_file.Trim()) ? _file.Trim() : Path.Combine(lib.CommonConstant.user_path, _file.Trim());
                string _text = File.ReadAllText(_path);
                if (_path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                {
                    XmlDocument _doc = new XmlDocument();
                    _doc.LoadXml(_text);
                    _text = JsonConvert.SerializeXmlNode(_doc);
                }
                _root.Add(JToken.Parse(_text));
            }
            return _root.ToString();
        }

        /// <summary>
        /// One row for each element of the JSON array: each field of the map takes the value at its
        /// RefField path, with the element's position, the map's ExportSeq and the time.
        /// </summary>
        public static DataTable setJsonValueWithPos(string a_json, DataTable a_map, DateTime a_time)
        {
            DataTable _rows = new DataTable();
            _rows.Columns.Add("Pos", typeof(int));
            _rows.Columns.Add("ExportSeq");
            _rows.Columns.Add("ImportTime", typeof(DateTime));
            foreach (DataRow _field in a_map.Rows)
            {
                if (!_rows.Columns.Contains(_field["InternalField"].ToString()))
                    _rows.Columns.Add(_field["InternalField"].ToString());
            }
            int _pos = 0;
            foreach (JToken _element in JArray.Parse(a_json))
            {
                DataRow _row = _rows.NewRow();
                _row["Pos"] = _pos++;
                _row["ImportTime"] = a_time;
                foreach (DataRow _field in a_map.Rows)
                {
                    JToken _value = _element.SelectToken(_field["RefField"].ToString());
                    _row[_field["InternalField"].ToString()] = _value == null ? (object)DBNull.Value : _value.ToString();
                    _row["ExportSeq"] = _field["ExportSeq"];
                }
                _rows.Rows.Add(_row);
            }
            return _rows;
        }
    }
}
