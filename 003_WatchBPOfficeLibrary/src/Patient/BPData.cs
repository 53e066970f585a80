namespace WatchBPOfficeLibrary.Patient
{
    /// <summary>
    /// The values of a stored reading that the duplicate check compares.
    /// </summary>
    public class BPData
    {
        public string LSys { get; set; }
        public string LDia { get; set; }
        public string LMAP { get; set; }
        public string RSys { get; set; }
        public string RDia { get; set; }
        public string RMAP { get; set; }
        public string Item { get; set; }
        public string Date { get; set; }
    }
}
