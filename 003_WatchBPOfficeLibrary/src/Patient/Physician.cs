namespace WatchBPOfficeLibrary.Patient
{
    /// <summary>
    /// The physician a patient is assigned to; stored flattened in the PatientInfo table.
    /// </summary>
    public class Physician
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
    }
}
