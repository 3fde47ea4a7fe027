// Plain stand-in for the accounting system client's application objects (Microsoft.Dexterity.Applications):
// not a rebuild. Only the SmartList account lookup and the GL account conversion the add-in windows touch,
// as plain objects: opening shows nothing and no event is ever raised.
using System.ComponentModel;

namespace Microsoft.Dexterity.Applications
{
    /// <summary>A window field holding a number.</summary>
    public class DexField
    {
        public int Value { get; set; }

        /// <summary>Runs the field's validation; the stand-in has none to run.</summary>
        public void RunValidate()
        {
        }
    }

    /// <summary>A window push button; its event is never raised here.</summary>
    public class DexButtonField
    {
        public event CancelEventHandler ClickBeforeOriginal;
    }

    /// <summary>A composite field (an account number), held as its segments.</summary>
    public class DexCompositeField
    {
        public string[] Value { get; set; } = new string[0];
    }

    /// <summary>SmartList application objects.</summary>
    public static class SmartList
    {
        public static class Forms
        {
            public static readonly AccountLookupForm AccountLookup = new AccountLookupForm();
        }

        public sealed class AccountLookupForm
        {
            public AccountLookupWindow AccountLookup { get; } = new AccountLookupWindow();

            /// <summary>Opens the lookup; the stand-in has no window to show.</summary>
            public void Open()
            {
            }
        }

        public sealed class AccountLookupWindow
        {
            public DexButtonField SelectButton { get; } = new DexButtonField();
            public AccountScrollWindow AccountScroll { get; } = new AccountScrollWindow();
            public DexField LocalAccountType1 { get; } = new DexField();
            public DexField SortBy { get; } = new DexField();
            public event System.EventHandler CloseAfterOriginal;
        }

        public sealed class AccountScrollWindow
        {
            public DexCompositeField AccountNumber { get; } = new DexCompositeField();
        }
    }

    /// <summary>Core application objects.</summary>
    public static class Dynamics
    {
        public static class Forms
        {
            public static readonly GlAcctForm GlAcct = new GlAcctForm();
        }

        public sealed class GlAcctForm
        {
            public GlAcctFunctions Functions { get; } = new GlAcctFunctions();
        }

        public sealed class GlAcctFunctions
        {
            public ConvertAcctToStrFunction ConvertAcctToStr { get; } = new ConvertAcctToStrFunction();
        }

        public sealed class ConvertAcctToStrFunction
        {
            /// <summary>Account number as display text: its segments joined by '-'.</summary>
            public string Invoke(DexCompositeField account)
            {
                return string.Join("-", account.Value);
            }
        }
    }
}
