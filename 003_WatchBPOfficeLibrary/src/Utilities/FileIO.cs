using WatchBPOfficeLibrary.Setting;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace WatchBPOfficeLibrary.Utilities
{
    public abstract class FileIO
    {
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
            ProgramSetting programSetting = new ProgramSetting();

            try
            {
                using (Stream deserializeStream = File.OpenRead(filePath))
                {
                    BinaryFormatter deserializer = new BinaryFormatter();
                    programSetting = (ProgramSetting)deserializer.Deserialize(deserializeStream);
                }
            }
            catch (SerializationException) { }
            catch (Exception) { }
            return programSetting;
        }

        /// <summary>
        /// Read txt file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns>Content</returns>
        public static string ReadTxtFile(string filePath)
        {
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
