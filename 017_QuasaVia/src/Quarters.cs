/*
 * Numbers calendar quarters one to four, starting Qtr1 at 1.
 */
namespace QuasaVia
{
    internal enum Quarters
    {
        Qtr1 = 1,
        Qtr2,
        Qtr3,
        Qtr4
    }
}
