/*
 * Holds six text values for batch files, each paired with a bool property of the same name plus
 * Enable; the flags are separate properties, and nothing here ties a flag to its value.
 */
namespace NorraTia.Entity
{
    public class BatchFilesOptionSet
    {
        public string FibreID { get; set; }
        public string CableID { get; set; }

        public string FibreType { get; set; }

        public string StartPoint { get; set; }
        public string EndPoint { get; set; }   

        public string Operator { get; set; }

        public bool FibreIDEnable { get; set; }

        public bool CableIDEnable { get; set; }

        public bool FibreTypeEnable { get; set; }
        public bool StartPointEnable { get; set; }

        public bool  EndPointEnable { get; set; }

        public bool OperatorEnable { get; set; }
    }
}
