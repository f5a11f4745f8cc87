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
      if (dt.TableName == "") dt.TableName = "Unknown";
      BinaryFormatter bf = new BinaryFormatter();

      using (MemoryStream ms = new MemoryStream())
      {
        /// Write the Tablename
        if (CreateDatatable(dt.TableName) != null)
          bf.Serialize(ms, dt.TableName);
        else
        {
          // Unknown Datatable means, the schema has to be written.
          bf.Serialize(ms, "");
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
      bytDs = DecompressBytes(bytDs);
      using (MemoryStream ms = new MemoryStream(bytDs))
      {

        BinaryFormatter bf = new BinaryFormatter();
		// Read the Tablename
         string sName = (string)bf.Deserialize(ms);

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

        dt.BeginLoadData();
        // Deserialize each RowState-Field and each value-Field in each row of the DataTable.
        for (int i = 0; i < nRows; i++)
        {
          /// RowState to Load
          DataRowState rs = (DataRowState)((byte)bf.Deserialize(ms));
          /// Values for this row 
          object[] odt = (object[])bf.Deserialize(ms);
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
            case DataRowState.Added: // 4 : Do not WITH overwrite!
              dt.LoadDataRow(odt, false);
              break;
            case DataRowState.Modified: // 16 : Do WITH overwrite!
              dt.LoadDataRow(odt, true).SetModified();
              break;
            case DataRowState.Deleted: // 8: Do WITH overwrite!
              dt.LoadDataRow(odt, true).Delete();
              break;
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
      BinaryFormatter bf = new BinaryFormatter();

      using (MemoryStream ms = new MemoryStream())
      {
        /// Write the Dataset-name
        bf.Serialize(ms, ds.DataSetName);
        foreach (DataTable dt in ds.Tables)
        {
          /// Write the Number of Rows in this Datatable
          bf.Serialize(ms, dt.Rows.Count);
          /// Serialize each (value-)field in each row
          foreach (DataRow dr in dt.Rows)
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
        ds = CreateDataset(dsName);
        ds.EnforceConstraints = false;
        ds.RemotingFormat = SerializationFormat.Binary;
        // get the refrence to the dataset
        foreach (DataTable dt in ds.Tables)
        {
          // read the number of rows
          if (ms.Position != ms.Length)
          {
            int nRows = (int)bf.Deserialize(ms);
            if (nRows > 0)
            {
              List<string> columns = null;
              dt.BeginLoadData();
              // Deserialize each value-field in each row of the DataTable.
              for (int i = 0; i < nRows; i++)
              {
                object[] values = (object[])bf.Deserialize(ms);
                while (values.Length > dt.Columns.Count)
                {
                  // Add items to the datatable, that was not defined in the Original dataset (AppServer)
                  if (columns == null)
                    columns = new List<string>();
                  var name = Guid.NewGuid().ToString();
                  columns.Add(name);
                  dt.Columns.Add(name, typeof(object));
                }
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
      switch (sName)
      {
        case "AssignDS":
          return new RALVONO.Staff.Shared.AssignDS();
        case "BaseDS":
          return new RALVONO.Staff.Shared.BaseDS();
        case "CommisionDS":
          return new RALVONO.Staff.Shared.CommisionDS();
        case "EmployeeDS":
          return new RALVONO.Staff.Shared.EmployeeDS();
        case "EmpTypeDS":
          return new RALVONO.Staff.Shared.EmpTypeDS();
        case "MissingPlanDS":
          return new RALVONO.Staff.Shared.MissingPlanDS();
        case "OvertimeDS":
          return new RALVONO.Staff.Shared.OvertimeDS();
        case "PayExportSettingsDS":
          return new RALVONO.Staff.Shared.PayExportSettingsDS();
        case "PlanDS":
          return new RALVONO.Staff.Shared.PlanDS();
        case "ScheduleStatusDS":
          return new RALVONO.Staff.Shared.ScheduleStatusDS();
        case "SettingDS":
          return new RALVONO.Staff.Shared.SettingDS();
        case "UserDS":
          return new RALVONO.Staff.Shared.UserDS();
        case "UserMessageDS":
          return new RALVONO.Staff.Shared.UserMessageDS();
        case "VacationDS":
          return new RALVONO.Staff.Shared.VacationDS();
        case "ViewDS":
          return new RALVONO.Staff.Shared.ViewDS();
        case "WorkPlaceDS":
          return new RALVONO.Staff.Shared.WorkPlaceDS();
        case "SignInDS":
          return new RALVONO.Staff.Shared.SignInDS();
        case "SignInSettingsDS":
          return new RALVONO.Staff.Shared.SignInSettingsDS();
        case "EmpBuyDS":
          return new RALVONO.Staff.Shared.EmpBuyDS();
        case "SMSDS":
          return new RALVONO.Staff.Shared.SMSDS();
        case "ExtraPayDS":
          return new RALVONO.Staff.Shared.ExtraPayDS();
        case "BudgetDataDS":
          return new RALVONO.Staff.Shared.BudgetDataDS();
        case "EmployeeIncommingDS":
          return new RALVONO.Staff.Shared.EmployeeIncommingDS();
        case "SignInOfflineDS":
          return new RALVONO.Staff.Shared.SignInOfflineDS();
        case "SignInTablesDS":
          return new RALVONO.Staff.Shared.SignInTablesDS();
        case "ReportDS":
          return new RALVONO.Staff.Shared.ReportDS();
        case "DataChangeLogDS":
          return new RALVONO.Staff.Shared.DataChangeLogDS();
        case "NotificationDS":
          return new RALVONO.Staff.Shared.NotificationDS();
        case "EmpMessageDS":
          return new RALVONO.Staff.Shared.EmpMessageDS();
        case "RequestDS":
          return new RALVONO.Staff.Shared.RequestDS();
        case "LoginDS":
          return new RALVONO.Staff.Shared.LoginDS();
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
      switch (sName)
      {
        case "":
        case "Unknown":
          return null;
        case "TConfiguration":
          return new RALVONO.Staff.Shared.BaseDS.TConfigurationDataTable();
        case "TDayPlanExtras":
          return new RALVONO.Staff.Shared.PlanDS.TDayPlanExtrasDataTable();
        case "TPlans":
          return new RALVONO.Staff.Shared.PlanDS.TPlansDataTable();
        case "TAssignPlans":
          return new RALVONO.Staff.Shared.AssignDS.TAssignPlansDataTable();
        case "TAssignSchedules":
          return new RALVONO.Staff.Shared.AssignDS.TAssignSchedulesDataTable();
        case "TCommisions":
          return new RALVONO.Staff.Shared.CommisionDS.TCommisionsDataTable();
        case "TEmployees":
          return new RALVONO.Staff.Shared.EmployeeDS.TEmployeesDataTable(true);
        case "TEmpVacationData":
          return new RALVONO.Staff.Shared.EmployeeDS.TEmpVacationDataDataTable();
        case "TEmpWorkplaces":
          return new RALVONO.Staff.Shared.EmployeeDS.TEmpWorkplacesDataTable();
        case "TRelEmp_Qual":
          return new RALVONO.Staff.Shared.EmployeeDS.TRelEmp_QualDataTable();
        case "TRelEmp_Group":
          return new RALVONO.Staff.Shared.EmployeeDS.TRelEmp_GroupDataTable();
        case "TEmployments":
          return new RALVONO.Staff.Shared.EmployeeDS.TEmploymentsDataTable();
        case "TEmployeeNotes":
          return new RALVONO.Staff.Shared.EmployeeDS.TEmployeeNotesDataTable();
        case "TEmp_PayPeriod":
          return new RALVONO.Staff.Shared.EmployeeDS.TEmp_PayPeriodDataTable();
        case "TPlanPayRules":
          return new RALVONO.Staff.Shared.EmpTypeDS.TPlanPayRulesDataTable();
        case "TEmpTypeData":
          return new RALVONO.Staff.Shared.EmpTypeDS.TEmpTypeDataDataTable();
        case "TMissingPlans":
          return new RALVONO.Staff.Shared.MissingPlanDS.TMissingPlansDataTable();
        case "TOvertimeInst":
          return new RALVONO.Staff.Shared.OvertimeDS.TOvertimeInstDataTable();
        case "TOvertimeSettings":
          return new RALVONO.Staff.Shared.OvertimeDS.TOvertimeSettingsDataTable();
        case "TDayPlanOvertime":
          return new RALVONO.Staff.Shared.OvertimeDS.TDayPlanOvertimeDataTable();
        case "TPayExport_Elements":
          return new RALVONO.Staff.Shared.PayExportSettingsDS.TPayExport_ElementsDataTable();
        case "TScheduleApprovements":
          return new RALVONO.Staff.Shared.ScheduleStatusDS.TScheduleApprovementsDataTable();
        case "TScheduling":
          return new RALVONO.Staff.Shared.ScheduleStatusDS.TSchedulingDataTable();
        case "TUsers":
          return new RALVONO.Staff.Shared.UserDS.TUsersDataTable();
        case "TUserWorkPlaces":
          return new RALVONO.Staff.Shared.UserDS.TUserWorkPlacesDataTable();
        case "TUserGroupSettings":
          return new RALVONO.Staff.Shared.UserDS.TUserGroupSettingsDataTable();
        case "TMessageAck":
          return new RALVONO.Staff.Shared.UserMessageDS.TMessageAckDataTable();
        case "TWorkPlaceTypes":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TWorkPlaceTypesDataTable();
        case "TWorkPlaces":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TWorkPlacesDataTable();
        case "TPlanApprovalSettings":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TPlanApprovalSettingsDataTable();
        case "TPayPeriods":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TPayPeriodsDataTable();
        case "TQualifications":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TQualificationsDataTable();
        case "TWorkFunctions":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TWorkFunctionsDataTable();
        case "TAssignGroups":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TAssignGroupsDataTable();
        case "TEmpTypeSeries":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TEmpTypeSeriesDataTable();
        case "TDayLabels":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TDayLabelsDataTable();
        case "TNotes":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TNotesDataTable();
        case "TContracts":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TContractsDataTable();
        case "TAssignSets":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TAssignSetsDataTable();
        case "TPayExport_Batches":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TPayExport_BatchesDataTable();
        case "TCashierRights":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TCashierRightsDataTable();
        case "TPayExport_Types":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TPayExport_TypesDataTable();
        case "TDemandElements":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TDemandElementsDataTable();
        case "TDayLabelElements":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TDayLabelElementsDataTable();
        case "TOccupations":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TOccupationsDataTable();
        case "TAssignSetElements":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TAssignSetElementsDataTable();
        case "TRelWorkPlace_WorkPlaceSetting":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TRelWorkPlace_WorkPlaceSettingDataTable();
        case "TRelWorkPlace_PayType":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TRelWorkPlace_PayTypeDataTable();
        case "TEmpGroups":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TEmpGroupsDataTable();
        case "TSMSAutoSchedules":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TSMSAutoSchedulesDataTable();
				case "TControlValidations":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TControlValidationsDataTable();
				case "TEmpTypeValidations":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TEmpTypeValidationsDataTable();
        case "TEmpBuys":
					return new RALVONO.Staff.Shared.EmpBuyDS.TEmpBuysDataTable();
				case "TExtraPay_Sets":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TExtraPay_SetsDataTable();
        case "TExtraPay_Categories":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TExtraPay_CategoriesDataTable();
        case "TExtraPay_Elements":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TExtraPay_ElementsDataTable();
        case "TSignInUserControls":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TSignInUserControlsDataTable();
				case "TPlanFlags":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TPlanFlagsDataTable();
        case "TRelDPE_PlanFlag":
          return new RALVONO.Staff.Shared.PlanDS.TRelDPE_PlanFlagDataTable();
        case "TRelAssignSchedule_PlanFlag":
          return new RALVONO.Staff.Shared.AssignDS.TRelAssignSchedule_PlanFlagDataTable();
        case "TAutoNotifications":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TAutoNotificationsDataTable();
        case "TEmploymentDataHelpers":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TEmploymentDataHelpersDataTable();
        case "VEmpDayExtraPay":
          return new RALVONO.Staff.Shared.ExtraPayDS.VEmpDayExtraPayDataTable();
        case "TBudgetData":
          return new RALVONO.Staff.Shared.BudgetDataDS.TBudgetDataDataTable();
        case "TEmployees_Incomming":
          return new RALVONO.Staff.Shared.EmployeeIncommingDS.TEmployees_IncommingDataTable();
        case "TDayLabelRuleSets":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TDayLabelRuleSetsDataTable();
        case "TDayLabelRules":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TDayLabelRulesDataTable();
        case "TWorkPlaceGroups":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TWorkPlaceGroupsDataTable();
        case "TRelWorkPlaceGroup_WorkPlace":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TRelWorkPlaceGroup_WorkPlaceDataTable();
        case "TWebFrames":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TWebFramesDataTable();
        case "TRelUser_WorkPlaceGroup":
          return new RALVONO.Staff.Shared.UserDS.TRelUser_WorkPlaceGroupDataTable();
        case "TOccupationAutoRules":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TOccupationAutoRulesDataTable();
        case "TOfflineActions":
          return new RALVONO.Staff.Shared.SignInOfflineDS.TOfflineActionsDataTable();
        case "TSignInUserMessages":
          return new RALVONO.Staff.Shared.SignInOfflineDS.TSignInUserMessagesDataTable();
        case "TReimbursement_Sets":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TReimbursement_SetsDataTable();
        case "TReimbursement_Elements":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TReimbursement_ElementsDataTable();
        case "TRelDPE_ReimbursementSet":
          return new RALVONO.Staff.Shared.PlanDS.TRelDPE_ReimbursementSetDataTable();
        case "TGridColSums":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TGridColSumsDataTable();
        case "TSignIns":
          return new RALVONO.Staff.Shared.SignInTablesDS.TSignInsDataTable();
        case "TSignInBreaks":
          return new RALVONO.Staff.Shared.SignInTablesDS.TSignInBreaksDataTable();
        case "TReportParams":
          return new RALVONO.Staff.Shared.ReportDS.TReportParamsDataTable();
        case "TReport":
          return new RALVONO.Staff.Shared.ReportDS.TReportsDataTable();
        case "TDataChangeLogs":
          return new RALVONO.Staff.Shared.DataChangeLogDS.TDataChangeLogsDataTable();
        case "TColumnNames":
          return new RALVONO.Staff.Shared.DataChangeLogDS.TColumnNamesDataTable();
        case "VUsers":
          return new RALVONO.Staff.Shared.DataChangeLogDS.VUsersDataTable();
        case "TPlanChangeLogs":
          return new RALVONO.Staff.Shared.DataChangeLogDS.TPlanChangeLogsDataTable();
        case "TCustomerNotes":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TCustomerNotesDataTable();
        case "TNotificationElements":
          return new RALVONO.Staff.Shared.NotificationDS.TNotificationElementsDataTable();
        case "TNotificationTriggers":
          return new RALVONO.Staff.Shared.NotificationDS.TNotificationTriggersDataTable();
        case "TPay_Sets":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TPay_SetsDataTable();
        case "TPay_Elements":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TPay_ElementsDataTable();
        case "TRelPaySet_EmpTypeData":
          return new RALVONO.Staff.Shared.EmpTypeDS.TRelPaySet_EmpTypeDataDataTable();
        case "TAutoBreaks":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TAutoBreaksDataTable();
        case "TUserTemplates":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TUserTemplatesDataTable();
        case "TUserTemplateSettings":
          return new RALVONO.Staff.Shared.WorkPlaceDS.TUserTemplateSettingsDataTable();
        case "TEmpMessages":
          return new RALVONO.Staff.Shared.EmpMessageDS.TEmpMessagesDataTable();
        case "TEmpMessageTargets":
          return new RALVONO.Staff.Shared.EmpMessageDS.TEmpMessageTargetsDataTable();
        case "TEmpMessageElements":
          return new RALVONO.Staff.Shared.EmpMessageDS.TEmpMessageElementsDataTable();
        case "TRequests":
          return new RALVONO.Staff.Shared.RequestDS.TRequestsDataTable();
        case "TRequestBids":
          return new RALVONO.Staff.Shared.RequestDS.TRequestBidsDataTable();
        case "TUserLogins":
          return new RALVONO.Staff.Shared.LoginDS.TUserLoginsDataTable();
        case "TUserBlocked":
          return new RALVONO.Staff.Shared.LoginDS.TUserBlockedDataTable();
        default:
          throw new Exception("Unknown Dataset Type specied: " + sName);
      }
    }

  }
}
