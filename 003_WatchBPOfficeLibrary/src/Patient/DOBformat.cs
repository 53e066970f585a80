using System;

namespace WatchBPOfficeLibrary.Patient
{
    public static class DOBformat
    {
        /// <summary>
        /// Reads a stored date of birth, "MM/dd/yyyy" as PatientInfoFrm saves it or year first as
        /// "yyyy/MM/dd" or "yyyy-MM-dd", and returns it as "yyyy-MM-dd" with its parts. A text
        /// that is not such a date is returned as it is, with empty parts.
        /// </summary>
        public static string TransferDOBformat(string dob, out string year, out string month, out string day)
        {
            year = month = day = string.Empty;
            string[] parts = (dob ?? string.Empty).Trim().Split(new[] { ' ', 'T' })[0].Split('/', '-', '.');
            if (parts.Length != 3)
                return dob;

            if (parts[0].Length == 4)
            {
                year = parts[0];
                month = parts[1];
                day = parts[2];
            }
            else if (parts[2].Length == 4)
            {
                year = parts[2];
                month = parts[0];
                day = parts[1];
            }
            else
                return dob;

            month = month.PadLeft(2, '0');
            day = day.PadLeft(2, '0');
            return string.Format("{0}-{1}-{2}", year, month, day);
        }
    }
}
