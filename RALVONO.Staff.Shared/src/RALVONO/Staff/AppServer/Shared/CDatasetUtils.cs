/*
 * Turns DataTables, DataSets and serializable objects into deflate-compressed byte arrays and
 * back. Each payload is first written as a sequence of BinaryFormatter values into a memory
 * stream, then packed by CompressBytes. The readers unpack with DecompressBytes and read the
 * values back in exactly the same order, so the writer and reader of each pair must change
 * together. Tables carry row states so changed rows can be replayed as added, modified or deleted;
 * datasets carry only plain rows per table. Known names map to typed classes through
 * CreateDatatable and CreateDataset, and unknown tables travel with their XML schema.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;

namespace RALVONO.Staff.AppServer.Shared
{
  /// <summary>
  /// CDataSetUtils provides functionality for compressing and decompressing datatables and datasets so that
  /// they can be transported over the web faster.
  /// </summary>
  public class CDatasetUtils
  {
    /// <summary>
    /// Compresses a DataTable to binary information.
    /// </summary>
    /// <param name="dt">The DataTable to compress.</param>
    /// <returns>The compressed form of the DataTable.</returns>
    public static byte[] CompressDataTable(DataTable dt)
    {
      // The public entry points only forward to the versions numbered 2, which hold the actual
      // stream format.
      return CompressDataTable2(dt);
    }

    /// <summary>
    /// Decompresses the DataTable.
    /// </summary>
    /// <param name="bytDs">The bytes of the compressed DataTable.</param>
    /// <returns>The decompressed DataTable.</returns>
    public static DataTable DecompressDataTable(byte[] bytDs)
    {
      return DecompressDataTable2(bytDs);
    }

    /// <summary>
    /// Compresses a DataSet to binary information.
    /// </summary>
    /// <param name="ds">The DataSet to compress.</param>
    /// <returns>The compressed form of the DataSet.</returns>
    public static byte[] CompressDataSet(DataSet ds)
    {
      return CompressDataSet2(ds);
    }

    /// <summary>
    /// Decompresses the DataSet.
    /// </summary>
    /// <param name="bytDs">The bytes of the compressed DataSet.</param>
    /// <returns>The decompressed DataSet.</returns>
    public static DataSet DecompressDataSet(byte[] bytDs)
    {
      return DecompressDataSet2(bytDs);
    }

    /// <summary>
    /// Reads a full Stream and returns the data in it as Byte-array
    /// </summary>
    /// <param name="stream">The Stream</param>
    /// <returns>Byte-array</returns>
    public static byte[] ReadFullStream(Stream stream)
    {
      // Copies the stream in 4096-byte chunks until Read returns 0, so streams of unknown length
      // such as a DeflateStream are read to the end; the stream itself is left open.
      byte[] buffer = new byte[4096];
      using (MemoryStream ms = new MemoryStream())
      {
        while (true)
        {
          int read = stream.Read(buffer, 0, buffer.Length);
          if (read <= 0)
            return ms.ToArray();
          ms.Write(buffer, 0, read);
        }
      }
    }

    /// <summary>
    /// Compresses a array of bytes, returning a compressed version.
    /// </summary>
    /// <param name="btUncomp">The uncompressed bytes.</param>
    /// <returns>Compressed bytes</returns>
    private static byte[] CompressBytes(byte[] btUncomp)
    {
      using (MemoryStream outStream = new MemoryStream())
      {
        // The deflate stream owns outStream and closes it, but MemoryStream.ToArray still returns
        // the data after closing; closing the deflate stream is what writes its final block, so
        // ToArray must come after this block.
        using (DeflateStream compStreamWriter = new DeflateStream(outStream, CompressionMode.Compress))
        {
          compStreamWriter.Write(btUncomp, 0, btUncomp.Length);
          compStreamWriter.Flush();
          compStreamWriter.Close();
        }
        return outStream.ToArray();
      }
    }

    /// <summary>
    /// Decompresses a array of bytes, returning a uncompressed version.
    /// </summary>
    /// <param name="btComp">The compressed bytes.</param>
    /// <returns>Uncompressed bytes</returns>
    private static byte[] DecompressBytes(byte[] btComp)
    {
      using (MemoryStream inStream = new MemoryStream(btComp))
      {
        inStream.Seek(0, SeekOrigin.Begin);
        // leaveOpen is true here, so inStream is disposed by its own using block and not by the
        // deflate stream.
        using (DeflateStream compStreamReader = new DeflateStream(inStream, CompressionMode.Decompress, true))
        {

          byte[] result = ReadFullStream(compStreamReader);

          compStreamReader.Flush();
          compStreamReader.Close();
          return result;
        }
      }
    }

    /// <summary>
    /// Serializes a serializable .NET object into array of bytes.
    /// </summary>
    /// <param name="obj">The object to serialize.</param>
    /// <returns>The serialized form of the object.</returns>
    public static byte[] ConvertSerializableObjectToCompressedBytes(Object obj)
    {
      BinaryFormatter formatter = new BinaryFormatter();
      using (MemoryStream ms = new MemoryStream())
      {
        // The object is serialized whole and then deflated; ConvertCompressedBytesToObject undoes
        // the two steps in reverse order.
        formatter.Serialize(ms, obj);
        return CompressBytes(ms.ToArray());
      }
    }

    /// <summary>
    /// DeSerializes the array of bytes into the original object, if it was marked serializable and
    /// only contained other serializable objects.
    /// </summary>
    /// <param name="bts">Array of bytes to deserialize.</param>
    /// <returns>The deserialized object.</returns>
    public static Object ConvertCompressedBytesToObject(byte[] bts)
    {
      byte[] bytUncompress = DecompressBytes(bts);
      using (MemoryStream ms = new MemoryStream(bytUncompress))
      {
        ms.Seek(0, SeekOrigin.Begin);
        BinaryFormatter formatter = new BinaryFormatter();
        return formatter.Deserialize(ms);
      }
    }

    /// <summary>
    /// Compresses a DataTable to ByteArray
    /// </summary>
    /// <param name="dt">Uncompressed DataTable</param>
    /// <returns>Compressed ByteArray</returns>
    public static byte[] CompressDataTable2(System.Data.DataTable dt)
    {
      // An empty name is replaced on the caller's own table; since "Unknown" is not a known table
      // name, such tables always travel with their schema.
      if (dt.TableName == "") dt.TableName = "Unknown";
      BinaryFormatter bf = new BinaryFormatter();

      // Stream layout: table name, or an empty string followed by the XML schema bytes; then the
      // row count with deleted rows included; then for every row its state as a byte and its value
      // array.
      using (MemoryStream ms = new MemoryStream())
      {
        /// Write the Tablename
        if (CreateDatatable(dt.TableName) != null)
          bf.Serialize(ms, dt.TableName);
        else
        {
          // Unknown Datatable means, the schema has to be written.
          bf.Serialize(ms, "");
          // The schema goes into a second stream so it can be stored as one byte-array value
          // inside the main stream.
          using (MemoryStream ms2 = new MemoryStream())
          {
            dt.WriteXmlSchema(ms2);
            bf.Serialize(ms, RALVONO.Staff.Shared.CConvertUtils.StreamToBytes(ms2));
          }
        }

        /// Write the Number of Rows in this Datatable
        bf.Serialize(ms, dt.Rows.Count);

        /// Serialize each (value-)field in each row
        foreach (DataRow dr in dt.Rows)
        {
          // Decide state of the SERVER-version and write the CLIENT-version in the stream
          bf.Serialize(ms, (byte)dr.RowState);
          // A deleted row has no current version, so reading ItemArray would throw; its values are
          // taken column by column from the Original version instead.
          if (dr.RowState != DataRowState.Deleted)
          {
            // If the row was not deleted it's sent as current version
            bf.Serialize(ms, dr.ItemArray);
          }
          else
          {
            // In the other case we send the Original-version
            object[] obs = new object[dt.Columns.Count];
            for (int i = 0; i < obs.Length; i++)
            {
              obs[i] = dr[i, DataRowVersion.Original];
            }
            bf.Serialize(ms, obs);
          }
        }
        // return the compressed form of the table.
        return CompressBytes(ms.ToArray());
      }
    }

    /// <summary>
    /// Decompresses a DataTable from ByteArray
    /// </summary>
    /// <param name="bytDs">Compressed bytes</param>
    /// <returns>Uncompressed DataTable</returns>
    public static DataTable DecompressDataTable2(byte[] bytDs)
    {
      // Reads back exactly the layout written by CompressDataTable2, value by value in the same
      // order.
      bytDs = DecompressBytes(bytDs);
      using (MemoryStream ms = new MemoryStream(bytDs))
      {

        BinaryFormatter bf = new BinaryFormatter();
		// Read the Tablename
         string sName = (string)bf.Deserialize(ms);

        // A known name yields an empty typed table; an empty name means the schema follows, and
        // the table is rebuilt from it.
        DataTable dt = CreateDatatable(sName);
        if (sName == "")
        {
          // Unknown Table type, meaning the schema itself has to be reconstructd.
          using (MemoryStream ms2 = RALVONO.Staff.Shared.CConvertUtils.BytesToStream((byte[])bf.Deserialize(ms)) as MemoryStream)
          {
            dt = new DataTable();
            dt.ReadXmlSchema(ms2);
          }
        }        
        // Read the number of Rows in this Datatable
        int nRows = (int)bf.Deserialize(ms);

        // BeginLoadData suspends notifications, index maintenance and constraint checks until
        // EndLoadData.
        dt.BeginLoadData();
        // Deserialize each RowState-Field and each value-Field in each row of the DataTable.
        for (int i = 0; i < nRows; i++)
        {
          /// RowState to Load
          DataRowState rs = (DataRowState)((byte)bf.Deserialize(ms));
          /// Values for this row 
          object[] odt = (object[])bf.Deserialize(ms);
          // Example: a row of 5 values loaded into a 4-column table keeps values 0 to 3 and drops
          // the last; rows with fewer values than columns pass on unchanged.
          if (odt.Length > dt.Columns.Count)
          {
            // prevent crash, if there are more values than columns, drop the surplus values.
            object[] obs = new object[dt.Columns.Count];
            for (int j = 0; j < obs.Length; j++)
            {
              obs[j] = odt[j];
            }
            odt = obs;
          }

          /// Load the values to the RowState
          switch (rs)
          {
            case DataRowState.Detached | DataRowState.Unchanged: // 1 | 2 = 3 : We do not store this kind of row!
              // do nothing!
              break;
            // LoadDataRow updates the row with the same primary key if one exists, otherwise adds
            // a new one; with false the row stays in the Added state.
            case DataRowState.Added: // 4 : Do not WITH overwrite!
              dt.LoadDataRow(odt, false);
              break;
            case DataRowState.Modified: // 16 : Do WITH overwrite!
              // Loading with true accepts the values so the row is Unchanged, and SetModified then
              // marks it Modified; its original and current versions both hold the sent values.
              dt.LoadDataRow(odt, true).SetModified();
              break;
            case DataRowState.Deleted: // 8: Do WITH overwrite!
              // The row is loaded as unchanged and then deleted, so it ends Deleted with the sent
              // values as its original version.
              dt.LoadDataRow(odt, true).Delete();
              break;
            // Unchanged rows are loaded as they are; a state that matches none of the cases is
            // read from the stream but not loaded.
            case DataRowState.Unchanged: // 2 : Width overwrite!
              dt.LoadDataRow(odt, true);
              break;
          }
        }
        dt.EndLoadData();

        /// return uncompressed DataTable
        return dt;
      }
    }

    /// <summary>
    /// Compresses a DataSet to ByteArray
    /// </summary>
    /// <param name="ds">Uncompressed DataSet</param>
    /// <returns>Compressed ByteArray</returns>
    public static byte[] CompressDataSet2(DataSet ds)
    {
      // Layout: dataset name, then for each table in ds.Tables order the count of non-deleted rows
      // and those rows' value arrays; table names and row states are not written, so the receiver
      // matches tables by position.
      BinaryFormatter bf = new BinaryFormatter();

      using (MemoryStream ms = new MemoryStream())
      {
        /// Write the Dataset-name
        bf.Serialize(ms, ds.DataSetName);
        foreach (DataTable dt in ds.Tables)
        {
          /// Write the Number of Rows in this Datatable, deleted rows left out
          int nDeleted = 0;
          // Deleted rows are counted first because the count precedes the rows and must equal the
          // number of arrays written; for example, 10 rows with 3 deleted writes 7 and then 7
          // arrays.
          foreach (DataRow dr in dt.Rows)
            if (dr.RowState == DataRowState.Deleted)
              nDeleted++;
          bf.Serialize(ms, dt.Rows.Count - nDeleted);
          /// Serialize each (value-)field in each row
          foreach (DataRow dr in dt.Rows)
            if (dr.RowState != DataRowState.Deleted)
              bf.Serialize(ms, dr.ItemArray);
        }

        // return the compressed form of the table.
        return CompressBytes(ms.ToArray());
      }
    }

    /// <summary>
    /// Decompressed DataSet from ByteArray
    /// </summary>
    /// <param name="bytDs">Compressed ByteArray</param>
    /// <returns>Uncompressed DataSet</returns>
    public static DataSet DecompressDataSet2(byte[] bytDs)
    {
      bytDs = DecompressBytes(bytDs);
      DataSet ds = null;
      using (MemoryStream ms = new MemoryStream(bytDs))
      {
        ms.Seek(0, SeekOrigin.Begin);
        BinaryFormatter bf = new BinaryFormatter();
        // Read the Dataset-name
        string dsName = (string)bf.Deserialize(ms);
        // CreateDataset throws for a name it does not know; the typed dataset supplies the tables
        // the rows are read into.
        ds = CreateDataset(dsName);
        // Constraint checks are off so tables can be filled one after another without checking
        // relations between them.
        ds.EnforceConstraints = false;
        ds.RemotingFormat = SerializationFormat.Binary;
        // get the refrence to the dataset
        foreach (DataTable dt in ds.Tables)
        {
          // read the number of rows
          if (ms.Position != ms.Length)
          {
            // The position check stops reading once the stream is used up, so tables beyond those
            // the sender wrote stay empty.
            int nRows = (int)bf.Deserialize(ms);
            if (nRows > 0)
            {
              List<string> columns = null;
              dt.BeginLoadData();
              // Deserialize each value-field in each row of the DataTable.
              for (int i = 0; i < nRows; i++)
              {
                object[] values = (object[])bf.Deserialize(ms);
                // A row wider than the local table gets placeholder object columns with GUID names
                // until it fits; they are removed after loading, which drops the surplus values.
                // For example, 12 values into a 10-column table add 2 columns.
                while (values.Length > dt.Columns.Count)
                {
                  // Add items to the datatable, that was not defined in the Original dataset (AppServer)
                  if (columns == null)
                    columns = new List<string>();
                  var name = Guid.NewGuid().ToString();
                  columns.Add(name);
                  dt.Columns.Add(name, typeof(object));
                }
                // Loading with true leaves every row Unchanged; a later row with the same primary
                // key updates the earlier one instead of adding a duplicate.
                dt.LoadDataRow(values, true);
              }
              if (columns != null)
                foreach (var column in columns)
                  dt.Columns.Remove(column);
              dt.EndLoadData();
            }
          }
        }
        return ds;
      }
    }

    /// <summary>
    /// Creates a dataset object by name.
    /// </summary>
    /// <param name="sName">Name of dataset object to create.</param>
    /// <returns></returns>
    public static DataSet CreateDataset(string sName)
    {
      // Maps a dataset name to a new typed dataset instance; any other name throws, so
      // DecompressDataSet2 stops right after reading the name.
      switch (sName)
      {
        case "EmployeeDS":
          return new RALVONO.Staff.Shared.EmployeeDS();
        case "SignInDS":
          return new RALVONO.Staff.Shared.SignInDS();
        case "SignInSettingsDS":
          return new RALVONO.Staff.Shared.SignInSettingsDS();
        case "SignInOfflineDS":
          return new RALVONO.Staff.Shared.SignInOfflineDS();
        default:
          throw new Exception("Unknown Dataset Type specied: " + sName);
      }

    }
    /// <summary>
    /// Create a specified DataTable
    /// </summary>
    /// <param name="sName">Name of the DataTable</param>
    /// <returns></returns>
    private static DataTable CreateDatatable(string sName)
    {
      // Returns null for empty, "Unknown" and unlisted names; CompressDataTable2 treats null as
      // the signal to send the schema, and DecompressDataTable2 relies on that schema being
      // present.
      switch (sName)
      {
        case "":
        case "Unknown":
          return null;
        case "TEmployees":
          return new RALVONO.Staff.Shared.EmployeeDS.TEmployeesDataTable(true);
        case "TOfflineActions":
          return new RALVONO.Staff.Shared.SignInOfflineDS.TOfflineActionsDataTable();
        case "TSignInUserMessages":
          return new RALVONO.Staff.Shared.SignInOfflineDS.TSignInUserMessagesDataTable();
        default:
          return null;
      }
    }

  }
}
