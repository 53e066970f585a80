/*
 * Stores and retrieves blood-pressure measurement records for patients in four SQLite tables:
 * ScreenData, CentralData, RoutineData and ABIData. Rows are read through RecordManager helpers or
 * direct reader loops on the shared dataBase object, and come back as DataTables, a DataSet or
 * lists. Imported DataSets are written row by row. Before each measurement row is inserted,
 * CheckDataRepeat compares it with what is stored, using GetDateByID and GetBPDataByID. Mode and
 * Type codes "1" to "4" map to the four tables the same way in both LoadDataToDataTable and
 * SaveDataSetToDB.
 */
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary.Setting;
using System;
using System.Collections.Generic;
using System.Data;

namespace WatchBPOfficeLibrary.Patient
{
    public class DataManager : RecordManager
    {
        /// <summary>
        /// Each manager builds its own DataBaseUtil for the given path, and every query in this
        /// class runs through that one dataBase object.
        /// </summary>
        public DataManager(string databasePath)
        {
            dataBase = new Utilities.DataBaseUtil(databasePath);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string; for example O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Chooses the table from the measurement mode: "1" ScreenData, "2" CentralData, "3"
        /// ABIData, "4" RoutineData. Any other mode leaves the table name empty before the lookup
        /// by ID.
        /// </summary>
        public DataTable LoadDataToDataTable(string ID, Data data)
        {
            string MeasurementType = string.Empty;
            switch (data.Index.Mode)
            {
                case "1":
                    MeasurementType = "ScreenData";
                    break;
                case "2":
                    MeasurementType = "CentralData";
                    break;
                case "3":
                    MeasurementType = "ABIData";
                    break;
                case "4":
                    MeasurementType = "RoutineData";
                    break;
                default:
                    break;
            }

            return LoadRecordToDataTableByID(ID, MeasurementType);
        }

        public bool SaveDeviceVerToDB(ProgramSetting.DeviceVerEnum deviceVer)
        {
            // Writes the enum's name into the Ver column of the Device table through the
            // RecordManager helpers SaveToDB and dbStr.
            return SaveToDB(new[] { "Ver" }, dbStr(deviceVer.ToString(), true), "Device");
        }

        /// <summary>
        /// Returns the first column of every Device row as text. If an exception occurs, it is
        /// swallowed and the rows read so far are returned; the finally block disconnects in every
        /// case.
        /// </summary>
        public List<string> GetUsedDevicesFromDb()
        {
            string query = "SELECT * FROM Device";

            var usedDevicelist = new List<string>();
            try {
                dataBase.ConnectToDataBase(query);
                dataBase.sqliteReader = dataBase.sqliteCmd.ExecuteReader();

                while (dataBase.sqliteReader.Read()) {
                    usedDevicelist.Add(dataBase.sqliteReader.GetString(0));
                }
            } catch (Exception) {
            } finally {
                dataBase.DisConnectToDataBase();
            }
            return usedDevicelist;
        }

        /// <summary>
        /// Builds one table for display in the order screen rows, then central or routine rows,
        /// then ABI rows. Each non-empty section except the last is followed by one blank row that
        /// acts as a visual separator.
        /// </summary>
        public DataTable GetAllDataByIDAndDeivceVer(string ID, ProgramSetting.DeviceVerEnum deviceName)
        {
            var mergedTable = new DataTable();
            // All columns are created without a type, so they hold strings; the same schema is
            // built in GetLatestData.
            mergedTable.Columns.AddRange(new[]
            {
                new DataColumn("ID"),
                new DataColumn("Type"),
                new DataColumn("Date"),
                new DataColumn("Item"),
                new DataColumn("LSys"),
                new DataColumn("LDia"),
                new DataColumn("LMAP"),
                new DataColumn("LPP"),
                new DataColumn("RSys"),
                new DataColumn("RDia"),
                new DataColumn("RMAP"),
                new DataColumn("RPP"),
                new DataColumn("Pulse"),
                new DataColumn("AbiIndex"),
                new DataColumn("sIAD"),
                new DataColumn("dIAD"),
                new DataColumn("Remark"),
                new DataColumn("cSys"),
                new DataColumn("cDia"),
                new DataColumn("cPP"),
                new DataColumn("uuid"),
                new DataColumn("DeviceVer")
            });

            var list1 = LoadRecordToDataTableByID(ID, "ScreenData");

            DataTable list2 = new DataTable();
            // Only the Central_Recoder device reads CentralData. Every other device version reads
            // RoutineData in its place.
            if (deviceName == ProgramSetting.DeviceVerEnum.Central_Recoder)
                list2 = LoadRecordToDataTableByID(ID, "CentralData");
            else
                list2 = LoadRecordToDataTableByID(ID, "RoutineData");

            var list3 = LoadRecordToDataTableByID(ID, "ABIData");

            if (list1.Rows.Count > 0) {
                mergedTable.Merge(list1);
                // Rows.Add with no values appends an empty row, so a section with 3 rows
                // contributes 4 rows to the merged table.
                mergedTable.Rows.Add();
            }

            if (list2.Rows.Count > 0) {
                mergedTable.Merge(list2);
                mergedTable.Rows.Add();
            }

            // No separator follows the ABI section because it is always last.
            if (list3.Rows.Count > 0)
                mergedTable.Merge(list3);
            return mergedTable;
        }


        /// <summary>
        /// The tables are added in the fixed order ScreenData, CentralData, RoutineData, ABIData,
        /// so callers can find them at indexes 0 to 3.
        /// </summary>
        public DataSet GetAllDataByID(string ID)
        {
            var resultSet = new DataSet();
            var list1 = LoadRecordToDataTableByID(ID, "ScreenData");

            resultSet.Tables.AddRange(new[] {
                LoadRecordToDataTableByID(ID, "ScreenData"),
                LoadRecordToDataTableByID(ID, "CentralData"),
                LoadRecordToDataTableByID(ID, "RoutineData"),
                LoadRecordToDataTableByID(ID, "ABIData")
            });

            return resultSet;
        }

        /// <summary>
        /// Merges all rows for all patients into the ScreenData table instance, which is then
        /// returned. No separator rows are added.
        /// </summary>
        public DataTable GetAllData()
        {
            DataTable table1 = LoadRecordToDataTable("ScreenData");

            table1.Merge(LoadRecordToDataTable("CentralData"));
            table1.Merge(LoadRecordToDataTable("RoutineData"));
            table1.Merge(LoadRecordToDataTable("ABIData"));
            return table1;
        }

        public void SaveDataSetToDB(DataSet ds)
        {
            //When saving data to DB, we will ignore IDEXIST errors 
            //We will not save Profile twice so all entries to data tables should have ID which exists in DB

            foreach (DataTable table in ds.Tables)
            {
                // The Patient table goes to PatientInfo. Every other table name is treated as
                // measurement rows, and the row's Type value decides the destination table.
                switch (table.TableName)
                {
                    case "Patient":
                        foreach (DataRow row in table.Rows)
                        {
                            string Id = row["ID"].ToString();
                            string Name = row["Name"].ToString();
                            string Surname = row["Surname"].ToString();
                            string Sex = row["Sex"].ToString();
                            string DOB = row["DOB"].ToString();
                            string PhysicianId = row["PhysicianId"].ToString();
                            string PhysicianName = row["PhysicianName"].ToString();
                            string PhysicianSurname = row["PhysicianSurname"].ToString();

                            // Values pass through SqlText so quotes inside names do not break the
                            // literal.
                            string query = $"INSERT INTO PatientInfo (ID,Name,Surname, Sex, DOB, PhysicianId, PhysicianName, PhysicianSurname) Values ('{SqlText(Id)}','{SqlText(Name)}','{SqlText(Surname)}','{SqlText(Sex)}','{SqlText(DOB)}','{SqlText(PhysicianId)}','{SqlText(PhysicianName)}','{SqlText(PhysicianSurname)}')";
                            try {
                                // Each insert has its own try, so a failing row, such as one whose
                                // ID already exists, is skipped and the loop moves on to the next
                                // row.
                                dataBase.ConnectToDataBase(query);
                            } catch (Exception) { }
                        }
                        break;
                    default:
                        // Every non-Patient table must contain all the columns read below. The
                        // column lookups sit outside the try, so a missing column ends the whole
                        // save.
                        foreach (DataRow row in table.Rows)
                        {
                            string Id = row["ID"].ToString();
                            string Type = row["Type"].ToString();
                            string Date = row["Date"].ToString();
                            string Item = row["Item"].ToString();
                            string LSys = row["LSys"].ToString();
                            string LDia = row["LDia"].ToString();
                            string LMAP = row["LMAP"].ToString();
                            string LPP = row["LPP"].ToString();
                            string RSys = row["RSys"].ToString();
                            string RDia = row["RDia"].ToString();
                            string RMAP = row["RMAP"].ToString();
                            string RPP = row["RPP"].ToString();
                            string Pulse = row["Pulse"].ToString();
                            string Abi_Index = row["AbiIndex"].ToString();
                            string sIAD = row["sIAD"].ToString();
                            string dIAD = row["dIAD"].ToString();
                            string Remark = row["Remark"].ToString();
                            string cSys = row["cSys"].ToString();
                            string cDia = row["cDia"].ToString();
                            string cPP = row["cPP"].ToString();
                            string deviceVer = row["DeviceVer"].ToString();

                            string tableName = string.Empty;
                            // Uses the same code-to-table mapping as LoadDataToDataTable: "1"
                            // ScreenData, "2" CentralData, "3" ABIData, "4" RoutineData.
                            switch (Type)
                            {
                                case "1":
                                    tableName = "ScreenData";
                                    break;
                                case "2":
                                    tableName = "CentralData";
                                    break;
                                case "3":
                                    tableName = "ABIData";
                                    break;
                                case "4":
                                    tableName = "RoutineData";
                                    break;
                                default:
                                    break;
                            }

                            string cmd = $"INSERT INTO {tableName} (ID, Type, Date, Item, LSys, LDia, LMAP, LPP, RSys, RDia, RMAP, RPP, Pulse, AbiIndex, sIAD, dIAD, Remark, cSys, cDia, cPP, DeviceVer) ";
                            cmd = cmd + $"Values ('{SqlText(Id)}','{SqlText(Type)}','{SqlText(Date)}','{SqlText(Item)}','{SqlText(LSys)}','{SqlText(LDia)}','{SqlText(LMAP)}','{SqlText(LPP)}','{SqlText(RSys)}','{SqlText(RDia)}','{SqlText(RMAP)}','{SqlText(RPP)}','{SqlText(Pulse)}','{SqlText(Abi_Index)}','{SqlText(sIAD)}','{SqlText(dIAD)}','{SqlText(Remark)}','{SqlText(cSys)}','{SqlText(cDia)}','{SqlText(cPP)}','{SqlText(deviceVer)}')";

                            try {
                                // Only the fields that CheckDataRepeat compares are filled in,
                                // plus MeasureTimes taken from the Item column.
                                Data data = new Data() { Date = Date, L_Sys = LSys, L_Dia = LDia, L_MAP = LMAP, R_Sys = RSys, R_Dia = RDia, R_MAP = RMAP };
                                data.Index.MeasureTimes = Item;

                                // A row is inserted only when no stored reading for this ID
                                // matches it; a failure in the check or the insert is ignored.
                                if (!CheckDataRepeat(data, Id))
                                    dataBase.ConnectToDataBase(cmd);
                            } catch (Exception) { }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true when a stored reading with the same date, the same Item and the same
        /// blood-pressure values already exists for this ID. The date list from GetDateByID acts as
        /// a first filter before the full readings are loaded.
        /// </summary>
        public bool CheckDataRepeat(Data data, string ID)
        {
            var dates = GetDateByID(ID);

            foreach (string i in dates) {
                if (i == data.Date) {

                    // Stored readings are reloaded for every matching date, and only a reading of
                    // that same date is compared.
                    var bpDatas = GetBPDataByID(ID);

                    foreach (BPData j in bpDatas) {
                        // A stored LSys of "---" means no left-arm value, so the right-arm values
                        // are compared instead. For example, stored LSys "---", RSys "120", RDia
                        // "80", RMAP "93" matches only data with R_Sys "120", R_Dia "80" and R_MAP
                        // "93".
                        if (j.LSys != "---") {
                            if (j.Date == data.Date && j.LSys == data.L_Sys && j.LDia == data.L_Dia && j.LMAP == data.L_MAP && j.Item == data.Index.MeasureTimes)
                                return true;
                        } else {
                            if (j.Date == data.Date && j.RSys == data.R_Sys && j.RDia == data.R_Dia && j.RMAP == data.R_MAP && j.Item == data.Index.MeasureTimes)
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 读取最近一次和这之前的6次数据
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="deviceName"></param>
        /// <returns></returns>
        public DataTable GetLatestData(string ID, ProgramSetting.DeviceVerEnum deviceName)
        {
            // Collects the latest central or routine sequence, the latest screen sequence and up
            // to six recent ABI rows into one table with the same string schema as
            // GetAllDataByIDAndDeivceVer.
            var mergedTable = new DataTable();
            mergedTable.Columns.AddRange(new[]
            {
                new DataColumn("ID"),
                new DataColumn("Type"),
                new DataColumn("Date"),
                new DataColumn("Item"),
                new DataColumn("LSys"),
                new DataColumn("LDia"),
                new DataColumn("LMAP"),
                new DataColumn("LPP"),
                new DataColumn("RSys"),
                new DataColumn("RDia"),
                new DataColumn("RMAP"),
                new DataColumn("RPP"),
                new DataColumn("Pulse"),
                new DataColumn("AbiIndex"),
                new DataColumn("sIAD"),
                new DataColumn("dIAD"),
                new DataColumn("Remark"),
                new DataColumn("cSys"),
                new DataColumn("cDia"),
                new DataColumn("cPP"),
                new DataColumn("uuid"),
                new DataColumn("DeviceVer")
            });

            var screenData = LoadRecordToDataTableByID(ID, "ScreenData");

            // Central_Recoder reads its sequence from CentralData; every other device version
            // reads from RoutineData.
            if (deviceName == ProgramSetting.DeviceVerEnum.Central_Recoder) {
                var centralData = LoadRecordToDataTableByID(ID, "CentralData");

                //记录最后一次Start的测量数据序列
                for (int i = centralData.Rows.Count - 1; i >= 0; i--) {
                    // The loop walks backwards and imports each row before testing it, so the row
                    // with Item "1" is included. For stored Items 1,2,3,1,2, it imports the last
                    // 2, then the last 1, and stops.
                    mergedTable.ImportRow(centralData.Rows[i]);
                    if (centralData.Rows[i]["Item"].ToString() == "1") {
                        break;
                    }
                }
            } else {
                var routineData = LoadRecordToDataTableByID(ID, "RoutineData");
                for (int i = routineData.Rows.Count - 1; i >= 0; i--) {
                    mergedTable.ImportRow(routineData.Rows[i]);
                    if (routineData.Rows[i]["Item"].ToString() == "1") {
                        break;
                    }
                }
            }

            // Screen data uses the same backwards walk, ending at and including the most recent
            // row with Item "1".
            for (int i = screenData.Rows.Count - 1; i >= 0; i--) {
                mergedTable.ImportRow(screenData.Rows[i]);

                if (screenData.Rows[i]["Item"].ToString() == "1") {
                    break;
                }
            }

            // ABI rows are left out entirely for the Afib device version.
            if (deviceName != ProgramSetting.DeviceVerEnum.Afib) {
                var abiData = LoadRecordToDataTableByID(ID, "ABIData");
                if (abiData.Rows.Count > 0) {
                    string t = abiData.Rows[abiData.Rows.Count - 1]["Remark"].ToString();

                    // Fixed size 6, no dynamic consideration.
                    int j = 0;
                    // Counts imported rows from the newest backwards and stops after 6, so a
                    // patient with 10 ABI rows contributes only the last 6.
                    for (int i = abiData.Rows.Count - 1; i >= 0; i--) {
                        mergedTable.ImportRow(abiData.Rows[i]);
                        j++;
                        if (j == 6) {
                            break;
                        }
                    }
                }
            }

            // Each ToTable call materializes the sorted view into a new table. The final sort is
            // on Date, and because the columns are strings, dates compare as text.
            mergedTable.DefaultView.Sort = "Item";
            mergedTable = mergedTable.DefaultView.ToTable();
            mergedTable.DefaultView.Sort = "Type";
            mergedTable = mergedTable.DefaultView.ToTable();
            mergedTable.DefaultView.Sort = "Date";
            mergedTable = mergedTable.DefaultView.ToTable();

            return mergedTable;
        }


        /// <summary>
        /// Gathers the Date of every stored measurement for this ID from CentralData, ABIData,
        /// RoutineData and ScreenData, in that order. Duplicate dates are kept.
        /// </summary>
        public List<string> GetDateByID(string ID)
        {
            List<string> dates = new List<string>();

            string cmd = "SELECT Date FROM CentralData WHERE ID = '" + SqlText(ID) + "'";
            // ConnectToDataBase is called again for each table with a new command, and the reader
            // field is replaced each time.
            dataBase.ConnectToDataBase(cmd);
            dataBase.sqliteReader = dataBase.sqliteCmd.ExecuteReader();
            while (dataBase.sqliteReader.Read())
                dates.Add(dataBase.sqliteReader.GetString(0));

            cmd = "SELECT Date FROM ABIData WHERE ID = '" + SqlText(ID) + "'";
            dataBase.ConnectToDataBase(cmd);
            dataBase.sqliteReader = dataBase.sqliteCmd.ExecuteReader();
            while (dataBase.sqliteReader.Read())
                dates.Add(dataBase.sqliteReader.GetString(0));

            cmd = "SELECT Date FROM RoutineData WHERE ID = '" + SqlText(ID) + "'";
            dataBase.ConnectToDataBase(cmd);
            dataBase.sqliteReader = dataBase.sqliteCmd.ExecuteReader();
            while (dataBase.sqliteReader.Read())
                dates.Add(dataBase.sqliteReader.GetString(0));

            cmd = "SELECT Date FROM ScreenData WHERE ID = '" + SqlText(ID) + "'";
            dataBase.ConnectToDataBase(cmd);
            dataBase.sqliteReader = dataBase.sqliteCmd.ExecuteReader();
            while (dataBase.sqliteReader.Read())
                dates.Add(dataBase.sqliteReader.GetString(0));

            // A single disconnect closes the work after all four reads.
            dataBase.DisConnectToDataBase();
            return dates;
        }

        /// <summary>
        /// Reads the left and right values, Item and Date of every measurement for this ID from the
        /// four tables, in the same order as GetDateByID.
        /// </summary>
        public List<BPData> GetBPDataByID(string ID)
        {
            List<BPData> datas = new List<BPData>();

            string cmd = "SELECT LSys,LDia,LMAP,RSys,RDia,RMAP,Item,Date FROM CentralData WHERE ID = '" + SqlText(ID) + "'";
            dataBase.ConnectToDataBase(cmd);
            dataBase.sqliteReader = dataBase.sqliteCmd.ExecuteReader();
            // GetString reads each column as text, and the columns are mapped by position to match
            // the SELECT list.
            while (dataBase.sqliteReader.Read())
                datas.Add(new BPData() { LSys = dataBase.sqliteReader.GetString(0), LDia = dataBase.sqliteReader.GetString(1), LMAP = dataBase.sqliteReader.GetString(2), RSys = dataBase.sqliteReader.GetString(3), RDia = dataBase.sqliteReader.GetString(4), RMAP = dataBase.sqliteReader.GetString(5), Item = dataBase.sqliteReader.GetString(6), Date = dataBase.sqliteReader.GetString(7) });

            cmd = "SELECT LSys,LDia,LMAP,RSys,RDia,RMAP,Item,Date FROM ABIData WHERE ID = '" + SqlText(ID) + "'";
            dataBase.ConnectToDataBase(cmd);
            dataBase.sqliteReader = dataBase.sqliteCmd.ExecuteReader();
            while (dataBase.sqliteReader.Read())
                datas.Add(new BPData() { LSys = dataBase.sqliteReader.GetString(0), LDia = dataBase.sqliteReader.GetString(1), LMAP = dataBase.sqliteReader.GetString(2), RSys = dataBase.sqliteReader.GetString(3), RDia = dataBase.sqliteReader.GetString(4), RMAP = dataBase.sqliteReader.GetString(5), Item = dataBase.sqliteReader.GetString(6), Date = dataBase.sqliteReader.GetString(7) });


            cmd = "SELECT LSys,LDia,LMAP,RSys,RDia,RMAP,Item,Date FROM RoutineData WHERE ID = '" + SqlText(ID) + "'";
            dataBase.ConnectToDataBase(cmd);
            dataBase.sqliteReader = dataBase.sqliteCmd.ExecuteReader();
            while (dataBase.sqliteReader.Read())
                datas.Add(new BPData() { LSys = dataBase.sqliteReader.GetString(0), LDia = dataBase.sqliteReader.GetString(1), LMAP = dataBase.sqliteReader.GetString(2), RSys = dataBase.sqliteReader.GetString(3), RDia = dataBase.sqliteReader.GetString(4), RMAP = dataBase.sqliteReader.GetString(5), Item = dataBase.sqliteReader.GetString(6), Date = dataBase.sqliteReader.GetString(7) });

            cmd = "SELECT LSys,LDia,LMAP,RSys,RDia,RMAP,Item,Date FROM ScreenData WHERE ID = '" + SqlText(ID) + "'";
            dataBase.ConnectToDataBase(cmd);
            dataBase.sqliteReader = dataBase.sqliteCmd.ExecuteReader();
            while (dataBase.sqliteReader.Read())
                datas.Add(new BPData() { LSys = dataBase.sqliteReader.GetString(0), LDia = dataBase.sqliteReader.GetString(1), LMAP = dataBase.sqliteReader.GetString(2), RSys = dataBase.sqliteReader.GetString(3), RDia = dataBase.sqliteReader.GetString(4), RMAP = dataBase.sqliteReader.GetString(5), Item = dataBase.sqliteReader.GetString(6), Date = dataBase.sqliteReader.GetString(7) });

            dataBase.DisConnectToDataBase();
            return datas;
        }
    }
}
