/*
 * Holds one department as the device reports it: number and name, VAT class, field settings, price
 * and maximum price, category, revenue type, exemption reason, and accumulated quantity, turnover,
 * changes and storno counters.
 */
namespace Normevio
{
    public class DepartmentRes
    {
        public int Number { get; set; }
        public string Name { get; set; }
        public OptionVATClass OptionVATClass { get; set; }
        public string FieldSettings { get; set; }
        public decimal Price { get; set; }
        public decimal MaxPrice { get; set; }
        public decimal AccumulatedQuantity { get; set; }
        public decimal AccumulatedTurnover { get; set; }
        public int Category { get; set; }
        public int RevenueType { get; set; }
        public int ExemptionReason { get; set; }
        public decimal AccumulatedTotalChanges { get; set; }
        public decimal AccumulatedStornoQuantity { get; set; }
        public decimal AccumulatedStornoTurnover { get; set; }
    }
}
