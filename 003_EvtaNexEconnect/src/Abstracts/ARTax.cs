/*
 * Holds one tax detail's values as plain get/set properties over private fields. The class is
 * abstract, so only derived instances carry them. No setter validates or derives values, and
 * ToString passes the instance to a shared helper.
 */
namespace EvtaNex.Econnect.Abstracts
{
  public abstract class ARTax
  {
    string taxdetailid;
    public string TaxDetailID
    {
      get
      {
        return taxdetailid;
      }
      set
      {
        taxdetailid = value;
      }
    }

    /// <summary>
    /// AccountIndex and AccountNumber are stored separately, and nothing here keeps them in step;
    /// the int reads 0 until set.
    /// </summary>
    int accountindex;
    public int AccountIndex
    {
      get
      {
        return accountindex;
      }
      set
      {
        accountindex = value;
      }
    }

    string accountnumber;
    public string AccountNumber
    {
      get
      {
        return accountnumber;
      }
      set
      {
        accountnumber = value;
      }
    }

    /// <summary>
    /// The amounts are independent: TaxAmount is not computed from TotalTaxableSalesAmount and
    /// TaxDetailPercentAmount, so callers must supply consistent values.
    /// </summary>
    decimal totalsalesamount;
    public decimal TotalSalesAmount
    {
      get
      {
        return totalsalesamount;
      }
      set
      {
        totalsalesamount = value;
      }
    }

    decimal totaltaxablesalesamount;
    public decimal TotalTaxableSalesAmount
    {
      get
      {
        return totaltaxablesalesamount;
      }
      set
      {
        totaltaxablesalesamount = value;
      }
    }

    decimal taxamount;
    public decimal TaxAmount
    {
      get
      {
        return taxamount;
      }
      set
      {
        taxamount = value;
      }
    }

    decimal taxdetailpercentamount;
    public decimal TaxDetailPercentAmount
    {
      get
      {
        return taxdetailpercentamount;
      }
      set
      {
        taxdetailpercentamount = value;
      }
    }

    public override string ToString()
    {
      return Shared.Common.PropertiesToString(this);
    }
  }
}
