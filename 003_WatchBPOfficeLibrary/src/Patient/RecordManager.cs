/*
 * Writes patient details and blood-pressure readings into a SQLite database as INSERT statements
 * built from quoted text, and can delete or load them again. SaveRecordToDB and
 * SavePreviousRecordToDB take either an Info, stored as one PatientInfo row, or a Data reading,
 * sent to one of four tables chosen by its Mode. Every reading row follows the 22-column order of
 * dataColumns, and a reading tagged "end" adds a second row holding averages. Every value passes
 * through dbStr for quoting, and every insert goes through SaveToDB, which hands it to the shared
 * dataBase helper, always disconnects afterwards and records a SQLite failure in dbErr.
 * DeleteRecordByID and the two load methods use the same helper with their own statements.
 */
using System;
using System.Data;
using System.Data.SQLite;
using WatchBPOffice;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary.Utilities;

namespace WatchBPOfficeLibrary.Patient
{
	/// <summary>
	/// Abstract base that never assigns dataBase itself, so a derived type has to set it before any
	/// method here is called, since each one dereferences it.
	/// </summary>
	public abstract class RecordManager
	{
		/// <summary>
		/// Helper that receives every statement built here; the save and delete paths call
		/// DisConnectToDataBase after use, while the two load methods do not call it.
		/// </summary>
		protected DataBaseUtil dataBase;
		/// <summary>
		/// Set to IDRepeat by SaveToDB whenever an insert throws a SQLiteException; nothing here
		/// resets it, so after a later successful insert it still shows the earlier error, and
		/// other exceptions leave it untouched.
		/// </summary>
		public DBErr dbErr;
		/// <summary>
		/// Column list for all four reading tables, in the exact order the Data builders emit their
		/// 22 values: ID, Type (the Mode), Date, Item (MeasureTimes or "Avg."), four left-arm and
		/// four right-arm values, Pulse, AbiIndex, sIAD, dIAD, Remark, three c values, uuid and
		/// DeviceVer. Adding or moving a name here shifts every value after it unless each builder
		/// in both save methods changes the same way.
		/// </summary>
		public static string[] dataColumns = {"ID", "Type", "Date", "Item","LSys", "LDia", "LMAP", "LPP",
															 "RSys", "RDia", "RMAP", "RPP" ,"Pulse", "AbiIndex", "sIAD", "dIAD","Remark","cSys", "cDia", "cPP",
															 "uuid" ,"DeviceVer",
															 };

		/// <summary>
		/// Turns one value into a SQL string literal for a VALUES list: single quotes are doubled,
		/// the result is wrapped in single quotes, and a trailing comma is added unless end marks
		/// the last value. For example, O'Neil with end false becomes 'O''Neil', and 72 with end
		/// true becomes '72'.
		/// </summary>
		protected string dbStr(string data, bool end)
		{
			// Null becomes the empty literal '' rather than SQL NULL, so an absent value is stored
			// as empty text.
			data = (data ?? string.Empty).Replace("'", "''");
			if (!end)
				return "'" + data + "'" + ",";
			else
				return "'" + data + "'";            
		}

		/// <summary>
		/// Inserts one Info as a PatientInfo row, or one Data reading as one or two rows, returning
		/// true only when every insert it attempted succeeded; any other object type returns false
		/// with nothing written. A reading with Tag "end" writes its own row first and then an
		/// average row, and if that first insert fails the method returns at once without the
		/// average row. DeviceVer is filled from AppManager.programSetting.
		/// </summary>
		public bool SaveRecordToDB(object record)//input patient info or patient data
		{
			// Stays empty when the Mode matches no case below, and is then passed to SaveToDB as
			// it is.
			string tableName = "";
			string dataStr = string.Empty;

			if (record is Info || record is Data)
			{
				if (record is Info) // if data is info
				{
					tableName = "PatientInfo";
					Info info = record as Info;
					var dobStr= info.DOB.ToString();
					var length= dobStr.Length;
					// Eight values, ID through the physician's surname, only the last with end
					// true; they must line up one to one with Info.columns, which SaveToDB uses as
					// the column list.
					dataStr = dbStr(info.Id, false) + dbStr(info.Name, false) + dbStr(info.Surname, false) + dbStr(info.Sex, false) + dbStr(info.DOB, false) +
							  dbStr(info.Physician.Id, false) + dbStr(info.Physician.Name, false) + dbStr(info.Physician.Surname, true);
					if (SaveToDB(Info.columns, dataStr, tableName) == true)
						return true;
					else
						return false;
				}

				else // if type is data
				{
					Data data = record as Data;
					dataStr = string.Empty;
					// Every reading row starts with the patient ID; the cases below append the
					// other 21 values to it.
					dataStr = dbStr(data.ID, false);
					// Mode picks the table: "4" RoutineData, "3" ABIData, "2" CentralData, "1"
					// ScreenData. There is no default case, so any other Mode leaves tableName
					// empty and dataStr holding only the ID, which still reaches the SaveToDB call
					// after the switch.
					switch (data.Index.Mode)
					{
						case "4":
							tableName = "RoutineData";
							// Central_LArm fills the left-arm columns and puts "---" in the four
							// right-arm ones; any other MeasureType takes the else branches, which
							// do the reverse with the R_ values.
							if (data.MeasureType == Data.MeasureTypesEnum.Central_LArm)
							{
								// Ordinary reading: one row whose Item is MeasureTimes, inserted
								// by the SaveToDB call after the switch.
								if (data.Tag != "end")
								{
									// Afib lands in the Remark column after three "---" for
									// AbiIndex, sIAD and dIAD, and the three c columns are "---"
									// in RoutineData. Each row gets a fresh Guid for uuid, so rows
									// of one reading never share it.
									dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false) 
										+ dbStr(data.L_PP, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr("---", false)
										+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.Index.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);
								}
								else
								{
									// Last reading of a series: the row matches an ordinary one
									// but is inserted right here, because dataStr is about to be
									// rebuilt for the average row and would otherwise be lost.
									dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false) 
										+ dbStr(data.L_PP, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr("---", false)
										+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.Index.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);

									/*insert Avg data to the database*/
									if (SaveToDB(dataColumns, dataStr, tableName) == false)
										return false;
									// Restarting from the ID drops the row just inserted; the
									// average row keeps the same Date, uses Item "Avg.", the Avg_
									// values and AvgIndex.Afib, and is inserted after the switch.
									dataStr = dbStr(data.ID, false);
									dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr("Avg.", false) + dbStr(data.Avg_L_Sys, false) + dbStr(data.Avg_L_Dia, false) + dbStr(data.Avg_L_MAP, false)
										+ dbStr(data.Avg_L_PP, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr("---", false)
										+ dbStr(data.Avg_Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.AvgIndex.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										 + dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);
								}
							}
							else if (data.Tag != "end")
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.R_Sys, false) + dbStr(data.R_Dia, false) + dbStr(data.R_MAP, false) + dbStr(data.R_PP, false)
									+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.Index.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);
							else
							{
								// Right-arm counterpart of the end branch above: the reading row
								// is inserted now, then dataStr is rebuilt as the average row.
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.R_Sys, false) + dbStr(data.R_Dia, false) + dbStr(data.R_MAP, false) + dbStr(data.R_PP, false)
									+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.Index.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);

								/*insert Avg data to the database*/
								if (SaveToDB(dataColumns, dataStr, tableName) == false)
									return false;
								dataStr = dbStr(data.ID, false);
								// Four "---" for the left arm come first, then the Avg_R_ values,
								// keeping the right-arm averages in the RSys to RPP columns.
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr("Avg.", false)
									+ dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr(data.Avg_R_Sys, false) + dbStr(data.Avg_R_Dia, false) + dbStr(data.Avg_R_MAP, false)
									+ dbStr(data.Avg_R_PP, false) + dbStr(data.Avg_Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.AvgIndex.Afib, false) + dbStr("---", false)+ dbStr("---", false)+ dbStr("---", false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);
							}
							break;

						// ABIData ignores Tag, so it never writes an average row, and fills both
						// arms in one row whatever the MeasureType.
						case "3":
							tableName = "ABIData";
							// AbiIndex holds ABI, sIAD and dIAD are "---", and Remark holds the
							// MeasureType name instead of Afib, so this table's Remark column has
							// a different meaning from the other three.
							dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false) + dbStr(data.L_PP, false) + dbStr(data.R_Sys, false) + dbStr(data.R_Dia, false) + dbStr(data.R_MAP, false)
								+ dbStr(data.R_PP, false) + dbStr(data.Pulse, false) 
								+ dbStr(data.ABI, false)
								+ dbStr("---", false)
								+ dbStr("---", false)
								+ dbStr(data.MeasureType.ToString(), false)
								+ dbStr("---", false)
								+ dbStr("---", false)
								+ dbStr("---", false)
								+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);
							break;

						case "2":
							tableName = "CentralData";
							// CentralData follows the RoutineData layout except for the cSys, cDia
							// and cPP columns, which here hold the arm's CBP, cDia and CPP values
							// instead of "---".
							if (data.MeasureType == Data.MeasureTypesEnum.Central_LArm)
							{
								if (data.Tag != "end")
								{
									dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false)
										+ dbStr(data.L_PP, false) 
										+ dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.Index.Afib, false) + dbStr(data.L_CBP, false) + dbStr(data.L_cDia, false) + dbStr(data.L_CPP, false)
										+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);
								}
								else
								{
									// As in RoutineData, the end reading is inserted first and
									// dataStr is then rebuilt as the average row.
									dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false)
										+ dbStr(data.L_PP, false) 
										+ dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.Index.Afib, false) + dbStr(data.L_CBP, false) + dbStr(data.L_cDia, false) + dbStr(data.L_CPP, false)
										+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);

									/*insert Avg data to the database*/
									if (SaveToDB(dataColumns, dataStr, tableName) == false)
										return false;
									dataStr = dbStr(data.ID, false);
									// The average row also carries the averaged central values
									// Avg_L_CBP, Avg_L_cDia and Avg_L_CPP.
									dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr("Avg.", false) + dbStr(data.Avg_L_Sys, false) + dbStr(data.Avg_L_Dia, false) + dbStr(data.Avg_L_MAP, false)
										+ dbStr(data.Avg_L_PP, false)  
											  + dbStr("---", false) 
											+ dbStr("---", false) 
											+ dbStr("---", false) 
											+ dbStr("---", false)
										+ dbStr(data.Avg_Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.AvgIndex.Afib, false) + dbStr(data.Avg_L_CBP, false) + dbStr(data.Avg_L_cDia, false) + dbStr(data.Avg_L_CPP, false)
										 + dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);
								}
							}
							else if (data.Tag != "end")
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.R_Sys, false) + dbStr(data.R_Dia, false) + dbStr(data.R_MAP, false) + dbStr(data.R_PP, false)
									+dbStr( data.Pulse, false)
									+ dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.Index.Afib, false) +dbStr(data.R_CBP, false) + dbStr(data.R_cDia, false) + dbStr(data.R_CPP, false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);
							else
							{
								// Right-arm end branch: the reading with its R_ central values is
								// inserted now, then the average row is built.
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.R_Sys, false) + dbStr(data.R_Dia, false) + dbStr(data.R_MAP, false) + dbStr(data.R_PP, false)
									+dbStr( data.Pulse, false)
									+ dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.Index.Afib, false) +dbStr(data.R_CBP, false) + dbStr(data.R_cDia, false) + dbStr(data.R_CPP, false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);

								/*insert Avg data to the database*/
								if (SaveToDB(dataColumns, dataStr, tableName) == false)
									return false;
								dataStr = dbStr(data.ID, false);
								// The right-arm averages, including Avg_R_CBP, Avg_R_cDia and
								// Avg_R_CPP, go into the same columns the reading row used.
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr("Avg.", false)
									+ dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr(data.Avg_R_Sys, false) + dbStr(data.Avg_R_Dia, false) + dbStr(data.Avg_R_MAP, false)
									+ dbStr(data.Avg_R_PP, false) + dbStr(data.Avg_Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.AvgIndex.Afib, false) + dbStr(data.Avg_R_CBP, false)+ dbStr(data.Avg_R_cDia, false)
									+ dbStr(data.Avg_R_CPP, false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);
							}
							break;

						// ScreenData ignores MeasureType and fills both arms in every row, leaves
						// AbiIndex as "---", and stores sIAD and dIAD in their own columns.
						case "1":
							tableName = "ScreenData";
							if (data.Tag != "end")
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false) 
										+dbStr( data.L_PP, false) + dbStr(data.R_Sys, false)
										 + dbStr(data.R_Dia, false) 
										+ dbStr(data.R_MAP, false) 
										+ dbStr(data.R_PP, false)
									+ dbStr(data.Pulse, false)
									+ dbStr("---", false)
									+ dbStr(data.sIAD, false) + dbStr(data.dIAD, false)
									+ dbStr(data.Index.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(Guid.NewGuid().ToString(), false) +dbStr(AppManager.programSetting.DeviceVer.ToString(), true);
							else
							{
								// End of a screening series: this reading row is inserted here
								// before dataStr is rebuilt for the averages.
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false)
										+dbStr( data.L_PP, false) + dbStr(data.R_Sys, false)
										 + dbStr(data.R_Dia, false) 
										+ dbStr(data.R_MAP, false) 
										+ dbStr(data.R_PP, false)
									+ dbStr(data.Pulse, false)
									+ dbStr("---", false)
									+ dbStr(data.sIAD, false) + dbStr(data.dIAD, false)
									+ dbStr(data.Index.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(Guid.NewGuid().ToString(), false) +
									dbStr(AppManager.programSetting.DeviceVer.ToString(), true);

								/*insert Avg data to the database*/
								if (SaveToDB(dataColumns, dataStr, tableName) == false)
									return false;
								dataStr = dbStr(data.ID, false);
								// The average row carries both arms' averages plus Avg_sIAD and
								// Avg_dIAD, with Afib taken from AvgIndex.
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr("Avg.", false) + dbStr(data.Avg_L_Sys, false) + dbStr(data.Avg_L_Dia, false) + dbStr(data.Avg_L_MAP, false) + dbStr(data.Avg_L_PP, false)
									+ dbStr(data.Avg_R_Sys, false) + dbStr(data.Avg_R_Dia, false) + dbStr(data.Avg_R_MAP, false) + dbStr(data.Avg_R_PP, false)
									+ dbStr(data.Avg_Pulse, false) + dbStr("---", false) + dbStr(data.Avg_sIAD, false) + dbStr(data.Avg_dIAD, false) + dbStr(data.AvgIndex.Afib, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(AppManager.programSetting.DeviceVer.ToString(), true);
							}
							break;
						
					}
					// Inserts the single row of an ordinary reading, or the average row after an
					// end reading; its result becomes the method's result.
					if (SaveToDB(dataColumns, dataStr, tableName) == true)
						return true;
					else
						return false;
				}
			}
			else
				return false; 
		}
		

		/// <summary>
		/// Same tables, column order and row logic as SaveRecordToDB, including the two rows for an
		/// end reading, with one difference: DeviceVer in every reading row holds the name of
		/// DeviceNameEnum.Empty instead of the version from program settings. The PatientInfo
		/// branch is identical.
		/// </summary>
		public bool SavePreviousRecordToDB(object record)//input patient info or patient data
		{

			string tableName = "";

			if (record is Info || record is Data)
			{
				if (record is Info) // if data is info
				{
					tableName = "PatientInfo";
					Info info = record as Info;
					var dataStr = dbStr(info.Id, false) + dbStr(info.Name, false) + dbStr(info.Surname, false) + dbStr(info.Sex, false) + dbStr(info.DOB, false) +
							  dbStr(info.Physician.Id, false) + dbStr(info.Physician.Name, false) + dbStr(info.Physician.Surname, true);
					if (SaveToDB(Info.columns, dataStr, tableName) == true)
						return true;
					else
						return false;
				}
				else // if type is data
				{
					Data data = record as Data;
					string dataStr = string.Empty;
					dataStr = dbStr(data.ID, false);
					// Both save methods write through dataColumns into the same tables, so a
					// layout change per Mode has to be made in both.
					switch (data.Index.Mode)
					{
						case "4":
							tableName = "RoutineData";
							if (data.MeasureType == Data.MeasureTypesEnum.Central_LArm)
							{

								if (data.Tag != "end")
								{
									// Only the last value differs from SaveRecordToDB: DeviceVer
									// gets the text of DeviceNameEnum.Empty.
									dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false) 
										+ dbStr(data.L_PP, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr("---", false)
										+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.Index.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
								}
								else
								{
									// End reading: inserted here, then dataStr is reset for the
									// average row.
									dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false) 
										+ dbStr(data.L_PP, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr("---", false)
										+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.Index.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);

									/*insert Avg data to the database*/
									if (SaveToDB(dataColumns, dataStr, tableName) == false)
										return false;
									dataStr = dbStr(data.ID, false);
									// Average row with Item "Avg." and a fresh Guid, inserted by
									// the call after the switch.
									dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr("Avg.", false) + dbStr(data.Avg_L_Sys, false) + dbStr(data.Avg_L_Dia, false) + dbStr(data.Avg_L_MAP, false) 
										+ dbStr(data.Avg_L_PP, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
											+ dbStr("---", false)
										+ dbStr(data.Avg_Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.AvgIndex.Afib, false) +dbStr("---", false)+dbStr("---", false)+dbStr("---", false)
										+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
								}
							}
							else if (data.Tag != "end")
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.R_Sys, false) + dbStr(data.R_Dia, false) + dbStr(data.R_MAP, false) + dbStr(data.R_PP, false)
									+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.Index.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
							else
							{
								// Right-arm end reading, inserted now; the average row follows.
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.R_Sys, false) + dbStr(data.R_Dia, false) + dbStr(data.R_MAP, false) + dbStr(data.R_PP, false)
									+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.Index.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
								/*insert Avg data to the database*/
								if (SaveToDB(dataColumns, dataStr, tableName) == false)
									return false;
								dataStr = dbStr(data.ID, false);
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr("Avg.", false)
									+ dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr(data.Avg_R_Sys, false) + dbStr(data.Avg_R_Dia, false) + dbStr(data.Avg_R_MAP, false)
									+ dbStr(data.Avg_R_PP, false) + dbStr(data.Avg_Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.AvgIndex.Afib, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
							}
							break;
						case "3":
							tableName = "ABIData";
							// As in SaveRecordToDB, Remark carries the MeasureType name and no
							// average row is produced.
							dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false) + dbStr(data.L_PP, false) + dbStr(data.R_Sys, false) + dbStr(data.R_Dia, false) + dbStr(data.R_MAP, false)
								+ dbStr(data.R_PP, false) + dbStr(data.Pulse, false) 
								+ dbStr(data.ABI, false)
								+ dbStr("---", false)
								+ dbStr("---", false)
								+ dbStr(data.MeasureType.ToString(), false)
								+ dbStr("---", false)
								+ dbStr("---", false)
								+ dbStr("---", false)
								+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
							break;
						case "2":
							tableName = "CentralData";
							if (data.MeasureType == Data.MeasureTypesEnum.Central_LArm)
							{

								if (data.Tag != "end")
								{
									dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false)
										+ dbStr(data.L_PP, false)
										+ dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.Index.Afib, false) + dbStr(data.L_CBP, false) + dbStr(data.L_cDia, false) + dbStr(data.L_CPP, false)
										+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
								}
								else
								{
									// End reading for the left arm, including its central values,
									// inserted before the average row is built.
									dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false)
										+ dbStr(data.L_PP, false)
										+ dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.Index.Afib, false) + dbStr(data.L_CBP, false) + dbStr(data.L_cDia, false) + dbStr(data.L_CPP, false)
										+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);

									/*insert Avg data to the database*/
									if (SaveToDB(dataColumns, dataStr, tableName) == false)
										return false;
									dataStr = dbStr(data.ID, false);
									dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr("Avg.", false) + dbStr(data.Avg_L_Sys, false) + dbStr(data.Avg_L_Dia, false) + dbStr(data.Avg_L_MAP, false)
										+ dbStr(data.Avg_L_PP, false)
											 + dbStr("---", false) 
											+ dbStr("---", false) 
											+ dbStr("---", false) 
											+ dbStr("---", false)
										+ dbStr(data.Avg_Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
										+ dbStr(data.AvgIndex.Afib, false) + dbStr(data.Avg_L_CBP, false) + dbStr(data.Avg_L_cDia, false) + dbStr(data.Avg_L_CPP, false)
										+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
								}
							}
							else if (data.Tag != "end")
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.R_Sys, false) + dbStr(data.R_Dia, false) + dbStr(data.R_MAP, false) + dbStr(data.R_PP, false)
									+ dbStr(data.Pulse, false) 
									+ dbStr("---", false)
									+ dbStr("---", false)
									+ dbStr("---", false)
									+ dbStr(data.Index.Afib, false) +dbStr(data.R_CBP, false)+dbStr(data.R_cDia, false)+dbStr(data.R_CPP, false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
							else
							{
								// Right-arm end reading with its central values, inserted here.
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.R_Sys, false) + dbStr(data.R_Dia, false) + dbStr(data.R_MAP, false) + dbStr(data.R_PP, false)
									+ dbStr(data.Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.Index.Afib, false) +dbStr(data.R_CBP, false)+dbStr(data.R_cDia, false) + dbStr(data.R_CPP, false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
								/*insert Avg data to the database*/
								if (SaveToDB(dataColumns, dataStr, tableName) == false)
									return false;
								dataStr = dbStr(data.ID, false);
								// Right-arm averages, including the averaged central values, for
								// the row inserted after the switch.
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr("Avg.", false)
									+ dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false) + dbStr(data.Avg_R_Sys, false) + dbStr(data.Avg_R_Dia, false) + dbStr(data.Avg_R_MAP, false)
									+ dbStr(data.Avg_R_PP, false) + dbStr(data.Avg_Pulse, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(data.AvgIndex.Afib, false) + dbStr(data.Avg_R_CBP, false) 
									+ dbStr(data.Avg_R_cDia, false)
									+ dbStr(data.Avg_R_CPP, false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
							}
							break;
						case "1":
							tableName = "ScreenData";
							if (data.Tag != "end")
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false) + dbStr(data.L_PP, false) 
									+ dbStr(data.R_Sys, false)
									 + dbStr(data.R_Dia, false) 
									+ dbStr(data.R_MAP, false) 
									+ dbStr(data.R_PP, false)
									+ dbStr(data.Pulse, false)
									+ dbStr("---", false)
									+ dbStr(data.sIAD, false) + dbStr(data.dIAD, false)
									+ dbStr(data.Index.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
							else
							{
								// Screening end reading, inserted before the averages replace
								// dataStr.
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr(data.Index.MeasureTimes, false) + dbStr(data.L_Sys, false) + dbStr(data.L_Dia, false) + dbStr(data.L_MAP, false) + dbStr(data.L_PP, false) 
									+ dbStr(data.R_Sys, false)
									 + dbStr(data.R_Dia, false) 
									+ dbStr(data.R_MAP, false) 
									+ dbStr(data.R_PP, false)
									+ dbStr(data.Pulse, false)
									+ dbStr("---", false)
									+ dbStr(data.sIAD, false) + dbStr(data.dIAD, false)
									+ dbStr(data.Index.Afib, false) +dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
								/*insert Avg data to the database*/
								if (SaveToDB(dataColumns, dataStr, tableName) == false)
									return false;
								dataStr = dbStr(data.ID, false);
								// Averages for both arms plus Avg_sIAD and Avg_dIAD.
								dataStr += dbStr(data.Index.Mode, false) + dbStr(data.Date, false) + dbStr("Avg.", false) + dbStr(data.Avg_L_Sys, false) + dbStr(data.Avg_L_Dia, false) + dbStr(data.Avg_L_MAP, false) + dbStr(data.Avg_L_PP, false)
									+ dbStr(data.Avg_R_Sys, false) + dbStr(data.Avg_R_Dia, false) + dbStr(data.Avg_R_MAP, false) + dbStr(data.Avg_R_PP, false)
									+ dbStr(data.Avg_Pulse, false) + dbStr("---", false) + dbStr(data.Avg_sIAD, false) + dbStr(data.Avg_dIAD, false) + dbStr(data.AvgIndex.Afib, false) + dbStr("---", false) + dbStr("---", false) + dbStr("---", false)
									+ dbStr(Guid.NewGuid().ToString(), false) + dbStr(DeviceNameEnum.Empty.ToString(), true);
							}
							break;
					}
					// Inserts the ordinary row or the average row, and its result is returned.
					if (SaveToDB(dataColumns, dataStr, tableName) == true)
						return true;
					else
						return false;
				}
			}
			else
				return false;
		}

		/// <summary>
		/// Builds INSERT INTO table (columns) VALUES (dataStr) and hands it to dataBase, returning
		/// false if that throws. dataStr has to be a comma-separated list of quoted literals with
		/// one entry per column, as dbStr builds it. For columns ID and Type, table T and values
		/// 'a','b' the text is INSERT INTO T (ID,Type) VALUES ('a','b') with a trailing space.
		/// </summary>
		protected bool SaveToDB(string[] columns, string dataStr, string tableName)
		{
			bool status = true;
			string str = "";

			string left_str = "INSERT INTO ";
			string middle_str = " (";
			string right_str = ") ";

			string columns_string = "";
			// Joins the column names with commas and no comma after the last one; an empty array
			// gives empty parentheses.
			for (int count = 0; count < columns.Length; count++)
			{
				columns_string += columns[count];
				if (!(count + 1 == columns.Length))
					columns_string += ",";
			}
			str = left_str + tableName + middle_str + columns_string + right_str + "VALUES" + middle_str + dataStr + right_str;
			try
			{
				// Exceptions thrown while the statement is handed to ConnectToDataBase decide the
				// return value.
				dataBase.ConnectToDataBase(str);
			}
			catch (SQLiteException)
			{
				// Any SQLiteException is recorded as IDRepeat, whatever SQLite actually reported.
				dbErr = DBErr.IDRepeat;
				status = false;
			}
			catch (Exception)
			{
				// Any other exception fails the insert without touching dbErr.
				status = false;
			}
			finally
			{
				// Runs on success and failure alike, so each insert ends with a disconnect.
				dataBase.DisConnectToDataBase();
			}
			return status;
		}

		/// <summary>
		/// Removes every row for one ID from PatientInfo and then the four reading tables, in that
		/// order. If any statement throws, the remaining deletes are skipped and the exception is
		/// swallowed, so the caller gets no signal and later tables may still hold rows for that
		/// ID; the helper is disconnected either way.
		/// </summary>
		public void DeleteRecordByID(string ID)
		{
			try
			{
				// Quotes are doubled as in dbStr, and null becomes an empty ID.
				ID = (ID ?? string.Empty).Replace("'", "''");
				var str = "DELETE FROM PatientInfo WHERE ID = " + "'" + ID + "'";
				dataBase.ConnectToDataBase(str);
				str = "DELETE FROM ABIData WHERE ID = " + "'" + ID + "'";
				dataBase.ConnectToDataBase(str);
				str = "DELETE FROM CentralData WHERE ID = " + "'" + ID + "'";
				dataBase.ConnectToDataBase(str);
				str = "DELETE FROM ScreenData WHERE ID = " + "'" + ID + "'";
				dataBase.ConnectToDataBase(str);
				str = "DELETE FROM RoutineData WHERE ID = " + "'" + ID + "'";
				dataBase.ConnectToDataBase(str);
			}
			catch (Exception)
			{
			}
			finally
			{
				dataBase.DisConnectToDataBase();
			}
		}
		//use uniqueID and Table
		public DataTable LoadRecordToDataTableByID(string ID, string tableName)
		{
			// Returns the rows of one ID from the given table; only the ID is escaped, while
			// tableName goes into the statement as given. Reading tables are ordered by Date so a
			// series comes back in date order; PatientInfo is left unordered.
			DataTable dataTable = new DataTable();

			ID = (ID ?? string.Empty).Replace("'", "''");
			string str;
			if (tableName == "PatientInfo")
				str = "SELECT * FROM " + tableName + " WHERE ID = " + "'" + ID + "'";
			else
				str = "SELECT * FROM " + tableName + " WHERE ID = " + "'" + ID + "'" + " ORDER BY Date";

			dataTable = dataBase.LoadDataToDataTable(str);
			// The source table's name is copied onto the result, so a DataTable passed on still
			// carries it.
			dataTable.TableName = tableName;
			return dataTable;
		}

		/// <summary>
		/// Loads every row of the named table, unordered, through the same helper, and names the
		/// result after that table.
		/// </summary>
		public DataTable LoadRecordToDataTable(string tableName)
		{
			DataTable dataTable = new DataTable();

			string str = "SELECT * FROM " + tableName ?? "";
			dataTable = dataBase.LoadDataToDataTable(str);
			dataTable.TableName = tableName;
			return dataTable;


		}

		/// <summary>
		/// Error kinds for dbErr; SaveToDB is the only code here that assigns one, and it only ever
		/// sets IDRepeat.
		/// </summary>
		public enum DBErr
		{
			/// <summary>
			/// First member and therefore the default, so dbErr reads other until an insert fails
			/// with a SQLiteException.
			/// </summary>
			other,
			IDRepeat
		}
	}

}
