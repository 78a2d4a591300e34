/*
 * Converts DataTable rows to a compact binary form with BinaryWriter, and reads that form back
 * into a DataTable with BinaryReader. The stream starts with an Int32 row count. Each row then
 * carries a presence bitmap built by DataSetHelper, where a set bit marks a column holding a
 * non-null value, followed by the values of only those columns in column order. Both directions
 * choose the encoding from each column's DataType, so the table used for reading must have the
 * same column order and types as the schema table used for writing. Nothing in the stream names a
 * column or a type.
 */
using System;
using System.IO;
using System.Data;

using lib.data;

namespace lib.info
{
    public class DataTableDataSerializer
    {
        /// <summary>
        /// Bit-flag values for a column's kind; the read and write methods in this class never
        /// refer to them and rely only on the presence bitmap.
        /// </summary>
        public enum DataRowValueState
        {
            Null = 0x01,
            String = 0x02,
            Decimal = 0x04,
            DateTime = 0x08,
        }

        /// <summary>
        /// Appends the rows in a_row_data to a_table as new rows in the Added state. The count read
        /// first drives the loop, so a count of zero adds nothing. If the stream is shorter than
        /// the count says, a read throws EndOfStreamException, and the rows added before that point
        /// stay in the table.
        /// </summary>
        public static void writeByteArrayToTable(byte[] a_row_data, DataTable a_table)
        {
            using (MemoryStream inputStream = new MemoryStream(a_row_data))
            using (BinaryReader l_reader = new BinaryReader(inputStream))
            {
                int lngRecordsAffected = l_reader.ReadInt32();
                DataColumnCollection l_cols = a_table.Columns;
                // The bitmap length depends only on the column count, so it matches what the
                // writer used only when both tables have the same number of columns.
                int l_valueStateLength = lib.data.DataSetHelper.calculateBoolArrayLength(0, l_cols.Count);

                while (lngRecordsAffected > 0)
                {
                    DataRow l_dr = a_table.NewRow();
                    // Each row begins with its bitmap, and all of its bytes are read before any
                    // value of that row.
                    byte[] blnValueStateArray = l_reader.ReadBytes(l_valueStateLength);

                    for (int i = 0; i < l_cols.Count; i++)
                    {
                        // A clear bit means the writer saw DBNull, so nothing is read and the
                        // column keeps the value NewRow gave it.
                        if (lib.data.DataSetHelper.getBoolValue(blnValueStateArray, i) == true)
                        {
                            // Each case reads exactly what the matching case in writeDataRow
                            // writes; reading a different type here would shift every later value
                            // in the stream.
                            switch (Type.GetTypeCode(l_cols[i].DataType))
                            {
                                case TypeCode.Boolean:
                                    l_dr[i] = l_reader.ReadBoolean();
                                    break;
                                case TypeCode.Byte:
                                    l_dr[i] = l_reader.ReadByte();
                                    break;
                                case TypeCode.Char:
                                    l_dr[i] = l_reader.ReadChar();
                                    break;
                                case TypeCode.DBNull:
                                    break;
                                case TypeCode.DateTime:
                                    // A DateTime arrives as two parts, an Int32 from
                                    // ConvertHelper.dateTimeToInt and an Int64 UTC file time, and
                                    // both go to ConvertHelper.intToDateTime to rebuild the value.
                                    int l_tick = l_reader.ReadInt32();
                                    long l_utc = l_reader.ReadInt64();
                                    l_dr[i] = ConvertHelper.intToDateTime(l_tick, l_utc);
                                    break;
                                case TypeCode.Decimal:
                                    // A decimal is rebuilt from the four Int32 words that
                                    // decimal.GetBits gave the writer: three for the 96-bit
                                    // integer and one for sign and scale. For example, 1.5m is
                                    // {15, 0, 0, 65536}, where 65536 puts scale 1 in bits 16 to
                                    // 23.
                                    int[] l_dArray = new int[4];
                                    for (int j = 0; j < l_dArray.Length; j++)
                                    {
                                        l_dArray[j] = l_reader.ReadInt32();
                                    }
                                    l_dr[i] = new decimal(l_dArray);
                                    break;
                                case TypeCode.Double:
                                    l_dr[i] = l_reader.ReadDouble();
                                    break;
                                case TypeCode.Int16:
                                    l_dr[i] = l_reader.ReadInt16();
                                    break;
                                case TypeCode.Int32:
                                    l_dr[i] = l_reader.ReadInt32();
                                    break;
                                case TypeCode.Int64:
                                    l_dr[i] = l_reader.ReadInt64();
                                    break;
                                case TypeCode.SByte:
                                    l_dr[i] = l_reader.ReadSByte();
                                    break;
                                case TypeCode.Single:
                                    l_dr[i] = l_reader.ReadSingle();
                                    break;
                                case TypeCode.String:
                                    // ReadString expects the length prefix that
                                    // BinaryWriter.Write(string) places before the text.
                                    l_dr[i] = l_reader.ReadString();
                                    break;
                                case TypeCode.UInt16:
                                    l_dr[i] = l_reader.ReadUInt16();
                                    break;
                                case TypeCode.UInt32:
                                    l_dr[i] = l_reader.ReadUInt32();
                                    break;
                                case TypeCode.UInt64:
                                    l_dr[i] = l_reader.ReadUInt64();
                                    break;
                                case TypeCode.Object:
                                default:
                                    Type l_type = l_cols[i].DataType;
                                    // Of the remaining types only Guid is read, as 16 raw bytes;
                                    // for any other type nothing is read and the column keeps its
                                    // NewRow value.
                                    if (l_type.Equals(typeof(System.Guid)))
                                    {
                                        byte[] l_blob = l_reader.ReadBytes(16);
                                        l_dr[i] = new Guid(l_blob);
                                    }
                                    break;
                            }
                        }
                    }
                    // Rows.Add throws if the row breaks a table constraint such as a duplicate
                    // primary key, which ends the whole read.
                    a_table.Rows.Add(l_dr);
                    lngRecordsAffected = lngRecordsAffected - 1;
                }
                l_reader.Close();
                inputStream.Close();
            }
            return;
        }

        /// <summary>
        /// Reads like the two-argument overload, then, when a_accept_change is true, calls
        /// AcceptChanges so the new rows become Unchanged and GetChanges no longer reports them as
        /// additions.
        /// </summary>
        public static void writeByteArrayToTable(byte[] a_row_data, DataTable a_table, bool a_accept_change)
        {
            DataTableDataSerializer.writeByteArrayToTable(a_row_data, a_table);
            if (a_accept_change == true)
            {
                a_table.AcceptChanges();
            }
        }

        
        /// <summary>
        /// Writes one row: the presence bitmap first, then each non-null value in column order.
        /// Column types come from a_schema_table while values come from a_row by index, so a_row
        /// needs at least as many columns, in the same order.
        /// </summary>
        private static void writeDataRow(BinaryWriter a_writer, DataTable a_schema_table, DataRow a_row)
        {
            //write bool array (isNull)
            byte[] l_valueStateArray = lib.data.DataSetHelper.createBoolArray(null, a_schema_table.Columns.Count);
            //load values
            for (int j = 0; j < a_schema_table.Columns.Count; j = j + 1)
            {
                // Only DBNull counts as null here; any other value, even an empty string or zero,
                // sets the column's bit.
                if (a_row.ItemArray[j] != DBNull.Value)
                    lib.data.DataSetHelper.setBoolValue(l_valueStateArray, j, true);
            }
            //write bool array values (isNull)
            a_writer.Write(l_valueStateArray);

            int value;
            for (int k=0; k< a_schema_table.Columns.Count; k++)
            {
                // The bitmap decides what gets written, mirroring the reader, which reads a value
                // only where the bit is set.
                if (lib.data.DataSetHelper.getBoolValue(l_valueStateArray, k) == true)
                {
                    if (a_row.ItemArray[k] != DBNull.Value)
                    {
                        if (a_schema_table.Columns[k].DataType == typeof(System.Object))
                        {
                            if (a_schema_table.Columns[k].DataType.IsEnum == true)
                            {
                                a_writer.Write((byte[])lib.util.Serialization.SerializeObjectToBytes(a_row.ItemArray[k]));
                            }
                            else
                            {
                                lib.util.DebugMini.Error("Unknown TypeCode = ", Type.GetTypeCode(a_schema_table.Columns[k].DataType));
                            }
                        }
                        else
                        {
                            // Each cast must match the stored value's runtime type exactly,
                            // because unboxing to another type throws InvalidCastException. For
                            // example, an Int32 column holding 5 writes four bytes, while a Byte
                            // column holding 5 writes one.
                            switch (Type.GetTypeCode(a_schema_table.Columns[k].DataType))
                            {
                                case TypeCode.String://18:
                                    // BinaryWriter writes a length prefix and then the encoded
                                    // text, which is the layout ReadString expects.
                                    a_writer.Write(a_row.ItemArray[k].ToString());
                                    break;
                                case TypeCode.Int16://7:
                                    a_writer.Write((Int16)a_row.ItemArray[k]);
                                    break;
                                case TypeCode.Char://4:
                                    a_writer.Write((Char)a_row.ItemArray[k]);
                                    break;

                                case TypeCode.Boolean://3:
                                    a_writer.Write((Boolean)a_row.ItemArray[k]);
                                    break;
                                case TypeCode.DateTime://16:
                                    DateTime l_now = (DateTime)a_row.ItemArray[k];
                                    // Both parts are written in the order the reader reads them:
                                    // the Int32 from ConvertHelper first, then the UTC file time.
                                    a_writer.Write((Int32)ConvertHelper.dateTimeToInt(l_now));
                                    a_writer.Write((Int64) l_now.ToUniversalTime().ToFileTime());
                                    break;
                                case TypeCode.Single://13:
                                    a_writer.Write((Single)a_row.ItemArray[k]);
                                    break;
                                case TypeCode.Double://14:
                                    a_writer.Write((Double)a_row.ItemArray[k]);
                                    break;
                                case TypeCode.Decimal://15:
                                    // GetBits always returns four Int32 words, so each decimal
                                    // takes 16 bytes in the stream.
                                    int[] dArray = decimal.GetBits((decimal)a_row.ItemArray[k]);
                                    for (int m = 0; m < dArray.Length; m++)
                                    {
                                        a_writer.Write(dArray[m]);
                                    }
                                    break;
                                case TypeCode.Byte://6:
                                    a_writer.Write((Byte)a_row.ItemArray[k]);
                                    break;
                                case TypeCode.Int32://9:
                                    value = Convert.ToInt32((Int32)a_row.ItemArray[k]);
                                    a_writer.Write((Int32)a_row.ItemArray[k]);
                                    break;
                                case TypeCode.Int64://11:
                                    a_writer.Write((Int64)a_row.ItemArray[k]);
                                    break;
                                case TypeCode.SByte://5:
                                    a_writer.Write((SByte)a_row.ItemArray[k]);
                                    break;
                                case TypeCode.UInt16://8:
                                    a_writer.Write((UInt16)a_row.ItemArray[k]);
                                    break;
                                case TypeCode.UInt32://10:
                                    a_writer.Write((UInt32)a_row.ItemArray[k]);
                                    break;
                                case TypeCode.UInt64://12:
                                    a_writer.Write((UInt64)a_row.ItemArray[k]);
                                    break;
                                case TypeCode.Empty://0:
                                    break;
                                case TypeCode.Object://1:
                                    lib.util.DebugMini.Error("Should not reach here !!");
                                    break;
                                case TypeCode.DBNull://2:
                                    lib.util.DebugMini.Error("Should not reach here !!");
                                    break;
                                default:
                                    // A type with no case above is written as the bytes returned
                                    // by Serialization.SerializeObjectToBytes.
                                    a_writer.Write((byte[])lib.util.Serialization.SerializeObjectToBytes(a_row.ItemArray[k]));
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The count written is all rows not marked deleted, but rows that are not DataRow are skipped, so the count
        /// can exceed the rows written.
        /// </summary>
        public static byte[] convertDataTableToByteArray(DataTable a_schema_table, DataTable a_data_table)
        {
            using (MemoryStream l_memory = new MemoryStream())
            using (BinaryWriter l_writer = new BinaryWriter(l_memory))
            {
                // Select() gives the current rows, so rows marked deleted are not counted.
                l_writer.Write(a_data_table.Select().Length);
                DataRow l_dr;
                for (int i = 0; i < a_data_table.Rows.Count; i++)
                {
                    l_dr = a_data_table.Rows[i] as DataRow;
                    // Rows marked deleted are skipped, because reading their current values throws
                    // DeletedRowInaccessibleException.
                    if (l_dr == null || l_dr.RowState == DataRowState.Deleted) continue;
                    writeDataRow(l_writer,a_schema_table, l_dr);
                }
                // Closing the writer flushes it before the bytes are copied; MemoryStream.ToArray
                // still works after the stream is closed.
                l_writer.Close();
                byte[] l_result = l_memory.ToArray();
                l_memory.Close();
                return l_result;
            }
        }

        public static byte[] convertDataRowToByteArray(DataTable a_schema_table, DataRow a_row)
        {
            using (MemoryStream l_memory = new MemoryStream())
            using (BinaryWriter l_writer = new BinaryWriter(l_memory))
            {
                // A count of one lets writeByteArrayToTable read the result back as a single row.
                l_writer.Write((int)1);
                writeDataRow(l_writer, a_schema_table, a_row);
                l_writer.Close();
                byte[] l_result = l_memory.ToArray();
                l_memory.Close();
                return l_result;
            }
        }
    }
}
