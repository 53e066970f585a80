/*
 * Wraps one SQLite database file. Construction appends .db to the given path and, only when that
 * file is missing, creates it with four measurement tables plus the patient and device tables.
 * ConnectToDataBase opens a fresh connection and runs a statement; LoadDataToDataTable wraps it
 * with an adapter and a disconnect to return query results.
 */
using System.Data.SQLite;
using System.IO;
using System;
using System.Data;

namespace WatchBPOfficeLibrary.Utilities
{
    public class DataBaseUtil
    {
        string dataSource;
        /// <summary>
        /// Replaced on every ConnectToDataBase call; after DisConnectToDataBase it still refers to
        /// the closed connection.
        /// </summary>
        public SQLiteCommand sqliteCmd;
        public SQLiteDataReader sqliteReader;
        SQLiteConnection sqliteCon;

        public DataBaseUtil(string dataBasePath)
        {
            // A path "bp" gives the file "bp.db" and the connection string "Data Source = bp.db".
            dataBasePath += ".db";
            dataSource = "Data Source = " + dataBasePath;

            // Init database
            DatabaseInit(dataBasePath);
        }

        public void ConnectToDataBase(string Query)
        {
            // A connection still open from an earlier call is closed before it is replaced.
            sqliteCon?.Close();
            sqliteCon = new SQLiteConnection(dataSource);
            sqliteCon.Open();
            sqliteCmd = new SQLiteCommand(Query, sqliteCon);
            // Every statement, queries included, runs here as a non-query; the connection stays
            // open for the caller to close.
            sqliteCmd.ExecuteNonQuery();
        }

        public void DisConnectToDataBase()
        {
            sqliteCon.Close();
        }

        private void DatabaseInit(string databasePath)
        {
            // Check the file is exist
            if (!File.Exists(databasePath))
            {
                // Create the DB file
                SQLiteConnection.CreateFile(databasePath);
                string Query;

                // An existing file is not checked or altered, so tables exist only in files
                // created here. Each CREATE opens a new connection through ConnectToDataBase, and
                // any exception silently skips the statements after it.
                try
                {
                    /* CreateTable*/
                    Query = "CREATE TABLE IF NOT EXISTS CentralData (ID TEXT, Type TEXT, Date TEXT," +
                        "Item TEXT, LSys TEXT, LDia TEXT, LMAP TEXT, LPP TEXT, RSys TEXT, RDia TEXT," +
                        "RMAP TEXT, RPP TEXT,Pulse TEXT,AbiIndex TEXT, sIAD TEXT, dIAD TEXT, Remark TEXT, cSys TEXT, cDia TEXT, cPP TEXT,uuid TEXT, DeviceVer TEXT)";
                    ConnectToDataBase(Query);
                    Query = "CREATE TABLE IF NOT EXISTS PatientInfo (ID TEXT UNIQUE, Name TEXT, Surname TEXT, Sex TEXT, DOB TEXT, PhysicianId TEXT, PhysicianName, PhysicianSurname)";
                    ConnectToDataBase(Query);
                    // ABIData, ScreenData and RoutineData use the same 22 TEXT columns as
                    // CentralData, so numbers and dates are read back as text.
                    Query = "CREATE TABLE IF NOT EXISTS ABIData (ID TEXT, Type TEXT, Date TEXT," +
                        "Item TEXT, LSys TEXT, LDia TEXT, LMAP TEXT, LPP TEXT, RSys TEXT, RDia TEXT," +
                        "RMAP TEXT, RPP TEXT,Pulse TEXT,AbiIndex TEXT, sIAD TEXT, dIAD TEXT, Remark TEXT, cSys TEXT, cDia TEXT, cPP TEXT,uuid TEXT, DeviceVer TEXT)";
                    ConnectToDataBase(Query);
                    Query = "CREATE TABLE IF NOT EXISTS ScreenData (ID TEXT, Type TEXT, Date TEXT," +
                        "Item TEXT, LSys TEXT, LDia TEXT, LMAP TEXT, LPP TEXT, RSys TEXT, RDia TEXT," +
                        "RMAP TEXT, RPP TEXT,Pulse TEXT,AbiIndex TEXT, sIAD TEXT, dIAD TEXT, Remark TEXT, cSys TEXT, cDia TEXT, cPP TEXT,uuid TEXT, DeviceVer TEXT)";
                    ConnectToDataBase(Query);
                    Query = "CREATE TABLE IF NOT EXISTS RoutineData (ID TEXT, Type TEXT, Date TEXT," +
                        "Item TEXT, LSys TEXT, LDia TEXT, LMAP TEXT, LPP TEXT, RSys TEXT, RDia TEXT," +
                        "RMAP TEXT, RPP TEXT,Pulse TEXT,AbiIndex TEXT, sIAD TEXT, dIAD TEXT, Remark TEXT, cSys TEXT, cDia TEXT, cPP TEXT,uuid TEXT, DeviceVer TEXT)";
                    ConnectToDataBase(Query);
                    Query = "CREATE TABLE IF NOT EXISTS Device (Ver TEXT UNIQUE, frVer TEXT, uuid TEXT)";
                    ConnectToDataBase(Query);
                }
                catch (Exception) { }
                finally
                {
                    // Runs whether or not a CREATE failed, closing the connection last opened.
                    DisConnectToDataBase();
                }

            }
        }

        /// <summary>
        /// Load data to dataTable
        /// </summary>
        /// <param name="Query">Query</param>
        /// <returns>DataTable</returns>
        public DataTable LoadDataToDataTable(string Query)
        {
            DataTable dataTable = new DataTable();

            try
            {
                // Connect to database
                ConnectToDataBase(Query);

                // The adapter runs sqliteCmd again on the connection ConnectToDataBase left open.
                SQLiteDataAdapter sqliteDataAdapter = new SQLiteDataAdapter(sqliteCmd);
                sqliteDataAdapter.Fill(dataTable);
            }
            catch (Exception) { }
            finally
            {
                // Disconnect to database
                DisConnectToDataBase();
            }

            // The exception is discarded, so a failure returns whatever Fill had added, possibly
            // nothing.
            return dataTable;
        }
    }
}
