/*
 * Gathers the job, operator, product, customer, batch, order and cable details of a test as
 * strings. The class is internal, so only its own assembly sees it. Burn-in and interval times
 * stay as text for callers to parse.
 */
namespace NorraTia.Entity
{
    class TestInfoModel
    {
        public string WorkNo { get; set; }

        public string Oper { get; set; }

        public string ProductNum { get; set; }

        public string ProductName { get; set; }

        public string Customer { get; set; }

        public string BatchNum { get; set; }

        public string OrderNum { get; set; }

        public string BurnInTime { get; set; }

        public string IntervalTime { get; set; }

        public string CableId { get; set; }

        public string CableType { get; set; }

        public string CableInfo { get; set; }


        public string CableSpec { get; set; }

        public string SerialNum { get; set; }
    }
}
