/*
 * Holds one PLU as read back from the device: number, name, price and maximum price, barcode,
 * user-price and quantity options, department and category, plus stock, sold quantity and total
 * sales.
 */
namespace Normevio
{
    public class PLURes
    {
        public int Number { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public string Barcode { get; set; }
        public OptionPLUUserPrice OptionUserPrice { get; set; }
        public OptionPLUQuantity OptionQuantity { get; set; }
        public int Department { get; set; }
        public int Category { get; set; }
        public decimal MaxPrice { get; set; }
        public decimal QuantityInStock { get; set; }
        public decimal SoldQuantity { get; set; }
        public decimal TotalSales { get; set; }
    }
}
