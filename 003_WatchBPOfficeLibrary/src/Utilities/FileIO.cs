using WatchBPOfficeLibrary.Setting;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace WatchBPOfficeLibrary.Utilities
{
    public abstract class FileIO
    {
        /// <summary>
        /// Ends in a backslash, and CSVFileIO adds another, so its paths contain a double
        /// backslash, which Windows accepts.
        /// </summary>
        public const string path = "c:\\Vallerix\\WatchBPOffice\\";

        /// <summary>
        /// Serialize object
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="objectName">Object name</param>
        /// <param name="fileExtend">File extend</param>
        public static void SerializeObject(string fileName,object objectName, string fileExtend)
        {
            try
            {
                // fileExtend is appended as given, so it must include its dot. An existing file is
                // overwritten, and failures are silently dropped.
                using (Stream serializeStream = File.Create(fileName + fileExtend))
                {
                    BinaryFormatter serializer = new BinaryFormatter();
                    serializer.Serialize(serializeStream, objectName);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Deserialize setting
        /// </summary>
        /// <param name="filePath">File Path</param>
        /// <returns>Program setting</returns>
        public static ProgramSetting DeserializeSetting(string filePath)
        {
            // This default is returned when the file is missing, unreadable or holds a type the
            // binder refuses.
            ProgramSetting programSetting = new ProgramSetting();

            try
            {
                using (Stream deserializeStream = File.OpenRead(filePath))
                {
                    BinaryFormatter deserializer = new BinaryFormatter();
                    deserializer.Binder = new SettingBinder();
                    programSetting = (ProgramSetting)deserializer.Deserialize(deserializeStream);
                }
            }
            catch (SerializationException) { }
            catch (Exception) { }
            return programSetting;
        }

        /// <summary>
        /// Lets the setting file name only the setting's own types (ProgramSetting, LanguageManager
        /// and their enums); any other type fails the read as a broken file does.
        /// </summary>
        private sealed class SettingBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // assemblyName is ignored. A type is looked up only in ProgramSetting's assembly
                // and must share its namespace.
                Type type = typeof(ProgramSetting).Assembly.GetType(typeName);
                if (type == null || type.Namespace != typeof(ProgramSetting).Namespace)
                    throw new SerializationException(typeName);
                return type;
            }
        }

        /// <summary>
        /// Read txt file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns>Content</returns>
        public static string ReadTxtFile(string filePath)
        {
            // Opened outside the try, so a missing file throws to the caller; only errors while
            // reading give "".
            StreamReader sr = new StreamReader(filePath);
            string content = "";

            try
            {
                // Read the stream to a string
                content = sr.ReadToEnd();
             
            }
            catch (Exception)
            {}
            finally {
                sr.Close();
            }

            return content;
        }
    }
}
