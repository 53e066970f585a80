/*
 * Holds patient profile data and reads and updates it in the PatientInfo table. InfoManager keeps
 * a current patient, and assigning that patient through the property raises CurrentPatientChanged.
 * Other methods load profiles into a DataTable, build an Info from one row, collect distinct
 * physicians, and write updates with quote-escaped SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace WatchBPOfficeLibrary.Patient
{
    /// <summary>
    /// Holds one patient profile together with its physician.
    /// </summary>
    public class Info
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Sex { get; set; }
        public string DOB { get; set; }

        /// <summary>
        /// Starts with an empty Physician, so a new Info never has a null Physician.
        /// </summary>
        public Physician Physician = new Physician();

        public Info()
        {
        }

        /// <summary>
        /// Lists the PatientInfo column names in the order SaveDataSetToDB inserts them.
        /// </summary>
        public static string[] columns = { "ID", "Name", "Surname", "Sex", "DOB", "PhysicianId", "PhysicianName", "PhysicianSurname" };

    }

    /// <summary>
    /// Carries the newly assigned patient to CurrentPatientChanged handlers.
    /// </summary>
    public class InfoChangedEventArgs : EventArgs
    {
        public Info Info { get; set; }

        public InfoChangedEventArgs(Info info)
        {
            Info = info;
        }
    }

    public class InfoManager : RecordManager
    {
        private Info info = new Info();

        public event EventHandler<InfoChangedEventArgs> CurrentPatientChanged;

        public Info CurrentPatient
        {
            get { return info; }
            // Every assignment raises the event, even when the same object is assigned again.
            set
            {
                info = value;
                OnCurrentPatientChanged(new InfoChangedEventArgs(info));
            }
        }

        public void OnCurrentPatientChanged(InfoChangedEventArgs e)
        {
            // The handler is copied to a local before the null check, so the test and the call use
            // the same delegate.
            var handler = CurrentPatientChanged;
            if (handler != null)
                handler(this, e);
        }

        public InfoManager(string databasePath)
        {
            dataBase = new Utilities.DataBaseUtil(databasePath);
        }

        /// <summary>
        /// Doubles single quotes and maps null to an empty string for use inside quoted SQL
        /// literals.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Holds the table from the last load; both LoadProfileToDataTable and GetInfo overwrite
        /// it.
        /// </summary>
        DataTable InfoDataTable;

        public DataTable LoadProfileToDataTable()
        {
            string query = "SELECT * FROM PatientInfo";

            InfoDataTable = dataBase.LoadDataToDataTable(query);
            InfoDataTable.TableName = "ProfileDataTable";
            return InfoDataTable;
        }
        public Info GetInfo(string ID)
        {
            InfoDataTable = LoadRecordToDataTableByID(ID, "PatientInfo");

            // Expects at least one row for the ID; when the ID has none, Rows[0] throws.
            DataRow row = InfoDataTable.Rows[0];

            // Assigns the backing field, not the property, so CurrentPatient returns the new Info
            // but CurrentPatientChanged is not raised.
            info = new Info()
            {
                DOB = row["DOB"].ToString(),
                Id = row["ID"].ToString(),
                Name = row["Name"].ToString(),
                Surname = row["Surname"].ToString(),
                Sex = row["Sex"].ToString(),
                Physician = new Physician()
                {
                    Id = row["PhysicianId"].ToString(),
                    Name = row["PhysicianName"].ToString(),
                    Surname = row["PhysicianSurname"].ToString()
                }

            };

            return info;
        }
        /// <summary>
        /// Returns one entry per physician found in the PatientInfo rows. On an exception it
        /// returns the physicians collected so far, and it always disconnects.
        /// </summary>
        public List<Physician> GetAllPhysician()
        {
            List<Physician> physicians = new List<Physician>();

            string cmd = "SELECT PhysicianId, PhysicianName, PhysicianSurname FROM PatientInfo";

            try {
                dataBase.ConnectToDataBase(cmd);
                dataBase.sqliteReader = dataBase.sqliteCmd.ExecuteReader();
                while (dataBase.sqliteReader.Read()) {
                    string PhysicianId = dataBase.sqliteReader.GetString(0);
                    string PhysicianName = dataBase.sqliteReader.GetString(1);
                    string PhysicianSurname = dataBase.sqliteReader.GetString(2);

                    bool IsDuplicatedPhysician = false;
                    foreach (var physician in physicians) {
                        // Rows with a blank PhysicianId count as duplicates when Name and Surname
                        // match an entry already in the list; otherwise the ID alone decides. For
                        // example, ("", "Ann", "Lee") twice gives one entry.
                        if (string.IsNullOrWhiteSpace(PhysicianId)) {
                            if (PhysicianName == physician.Name && PhysicianSurname == physician.Surname)
                                IsDuplicatedPhysician = true;
                        } else {
                            if (PhysicianId == physician.Id)
                                IsDuplicatedPhysician = true;
                        }
                    }

                    if (IsDuplicatedPhysician) {
                        continue;
                    } else
                        physicians.Add(new Physician() { Id = PhysicianId, Name = PhysicianName, Surname = PhysicianSurname });
                }
            } catch (Exception) {
            } finally {
                dataBase.DisConnectToDataBase();
            }

            return physicians;
        }

        public bool UpdateAllSameIdPhysician(Physician physician)
        {
            bool ok = true;
            // The ID is used both to find the rows and in the SET clause, so only the name and
            // surname change for every patient linked to that physician ID.
            string query = $"UPDATE PatientInfo SET PhysicianId='{SqlText(physician.Id)}', PhysicianName='{SqlText(physician.Name)}', PhysicianSurname='{SqlText(physician.Surname)}' WHERE PhysicianId='{SqlText(physician.Id)}'";
            try {
                dataBase.ConnectToDataBase(query);
            } catch (Exception) {
                ok = false;
            } finally {
                dataBase.DisConnectToDataBase();
            }
            return ok;
        }
        public bool UpdateToDB(Info info)
        {
            bool ok = true;

            string query = $"UPDATE PatientInfo SET Name='{SqlText(info.Name)}', Surname='{SqlText(info.Surname)}', Sex='{SqlText(info.Sex)}', DOB='{SqlText(info.DOB)}', PhysicianId='{SqlText(info.Physician.Id)}', PhysicianName='{SqlText(info.Physician.Name)}', PhysicianSurname='{SqlText(info.Physician.Surname)}' WHERE ID='{SqlText(info.Id)}'";

            try {
                dataBase.ConnectToDataBase(query);
            } catch (System.Data.SQLite.SQLiteException) {
                dbErr = DBErr.IDRepeat;
                ok = false;
            } catch (Exception) {
                ok = false;
            } finally {
                dataBase.DisConnectToDataBase();
            }

            return ok;
        }

    }
}
