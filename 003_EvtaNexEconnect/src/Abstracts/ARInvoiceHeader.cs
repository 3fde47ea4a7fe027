/*
 * Holds invoice header values as plain get/set properties over private fields. The class is
 * abstract, so only instances of derived types carry them. No property validates, trims or derives
 * anything: each setter stores its value as given and each getter returns it. Keeping the amounts
 * consistent with one another is therefore up to the callers. ToString hands the whole instance to
 * a shared formatting helper.
 */
namespace EvtaNex.Econnect.Abstracts
{
  /// <summary>
  /// Nothing here is virtual, so derived types cannot override how these properties store or return
  /// their values.
  /// </summary>
  public abstract class ARInvoiceHeader
  {
    /// <summary>
    /// A string field is null until assigned, so reading DocumentNumber on a fresh object gives
    /// null, not an empty string.
    /// </summary>
    string documentnumber;
    public string DocumentNumber
    {
      get
      {
        return documentnumber;
      }
      set
      {
        documentnumber = value;
      }
    }

    /// <summary>
    /// Kept as a raw short: any value in the short range is accepted, and it reads 0 when never
    /// set.
    /// </summary>
    short documenttype;
    public short DocumentType
    {
      get
      {
        return documenttype;
      }
      set
      {
        documenttype = value;
      }
    }

    /// <summary>
    /// A struct field, so an unset date reads as DateTime.MinValue rather than null, and callers
    /// cannot tell "never set" apart from that value.
    /// </summary>
    System.DateTime documentdate;
    public System.DateTime DocumentDate
    {
      get
      {
        return documentdate;
      }
      set
      {
        documentdate = value;
      }
    }

    string trxdescription;
    public string TrxDescription
    {
      get
      {
        return trxdescription;
      }
      set
      {
        trxdescription = value;
      }
    }

    string batchnumber;
    public string BatchNumber
    {
      get
      {
        return batchnumber;
      }
      set
      {
        batchnumber = value;
      }
    }

    string customernumber;
    public string CustomerNumber
    {
      get
      {
        return customernumber;
      }
      set
      {
        customernumber = value;
      }
    }

    string customername;
    public string CustomerName
    {
      get
      {
        return customername;
      }
      set
      {
        customername = value;
      }
    }

    string addresscode;
    public string AddressCode
    {
      get
      {
        return addresscode;
      }
      set
      {
        addresscode = value;
      }
    }

    string salespersonid;
    public string SalespersonID
    {
      get
      {
        return salespersonid;
      }
      set
      {
        salespersonid = value;
      }
    }

    string salesterritoryid;
    public string SalesTerritoryID
    {
      get
      {
        return salesterritoryid;
      }
      set
      {
        salesterritoryid = value;
      }
    }

    /// <summary>
    /// Stored unchecked alongside CommissionDollarAmount; nothing here applies it to the dollar
    /// amount or limits it to particular codes.
    /// </summary>
    short commissionappliedto;
    public short CommissionAppliedTo
    {
      get
      {
        return commissionappliedto;
      }
      set
      {
        commissionappliedto = value;
      }
    }

    /// <summary>
    /// Decimal fields read 0 until set, so an unassigned amount looks the same as an explicit zero.
    /// </summary>
    decimal commissiondollaramount;
    public decimal CommissionDollarAmount
    {
      get
      {
        return commissiondollaramount;
      }
      set
      {
        commissiondollaramount = value;
      }
    }

    string shippingmethod;
    public string ShippingMethod
    {
      get
      {
        return shippingmethod;
      }
      set
      {
        shippingmethod = value;
      }
    }

    string ponumber;
    public string PONumber
    {
      get
      {
        return ponumber;
      }
      set
      {
        ponumber = value;
      }
    }

    string taxscheduleid;
    public string TaxScheduleID
    {
      get
      {
        return taxscheduleid;
      }
      set
      {
        taxscheduleid = value;
      }
    }

    string paymenttermsid;
    public string PaymentTermsID
    {
      get
      {
        return paymenttermsid;
      }
      set
      {
        paymenttermsid = value;
      }
    }

    decimal costofsales;
    public decimal CostOfSales
    {
      get
      {
        return costofsales;
      }
      set
      {
        costofsales = value;
      }
    }

    /// <summary>
    /// Stored independently of CostOfSales and of the discount, freight, misc and tax amounts.
    /// Nothing here computes a document total from them, so a caller that changes one amount must
    /// update any related amounts itself.
    /// </summary>
    decimal salesamount;
    public decimal SalesAmount
    {
      get
      {
        return salesamount;
      }
      set
      {
        salesamount = value;
      }
    }

    decimal tradediscountamount;
    public decimal TradeDiscountAmount
    {
      get
      {
        return tradediscountamount;
      }
      set
      {
        tradediscountamount = value;
      }
    }

    decimal freightamount;
    public decimal FreightAmount
    {
      get
      {
        return freightamount;
      }
      set
      {
        freightamount = value;
      }
    }

    decimal miscamount;
    public decimal MiscAmount
    {
      get
      {
        return miscamount;
      }
      set
      {
        miscamount = value;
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

    /// <summary>
    /// The cash, check, credit card, terms discount and on-account amounts are separate figures
    /// that no code here reconciles with SalesAmount. For example, SalesAmount 100 with CashAmount
    /// 60 and OnAccountAmount 0 is stored exactly as given.
    /// </summary>
    decimal cashamount;
    public decimal CashAmount
    {
      get
      {
        return cashamount;
      }
      set
      {
        cashamount = value;
      }
    }

    decimal checkamount;
    public decimal CheckAmount
    {
      get
      {
        return checkamount;
      }
      set
      {
        checkamount = value;
      }
    }

    decimal creditcardamount;
    public decimal CreditCardAmount
    {
      get
      {
        return creditcardamount;
      }
      set
      {
        creditcardamount = value;
      }
    }

    decimal termsdiscountamount;
    public decimal TermsDiscountAmount
    {
      get
      {
        return termsdiscountamount;
      }
      set
      {
        termsdiscountamount = value;
      }
    }

    decimal onaccountamount;
    public decimal OnAccountAmount
    {
      get
      {
        return onaccountamount;
      }
      set
      {
        onaccountamount = value;
      }
    }

    /// <summary>
    /// Passes this instance to Shared.Common.PropertiesToString. Derived types inherit that text
    /// form unless they override ToString again.
    /// </summary>
    public override string ToString()
    {
      return Shared.Common.PropertiesToString(this);
    }
  }
}
