#pragma warning disable 1591

namespace EvtaNex.Econnect.Models {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class twoEconnectPMApply {
        
        private string vENDORIDField;
        
        private string aPFRDCNMField;
        
        private string vCHRNMBRField;
        
        private int aPFRDCTYField;
        
        private string aPPLYDATEField;
        
        private decimal aPPTOAMTField;
        
        private string aPTODCNMField;
        
        private string aPTVCHNMField;
        
        private int aPTODCTYField;
        
        private decimal dISTKNAMField;
        
        private bool dISTKNAMFieldSpecified;
        
        private decimal wROFAMNTField;
        
        private string gLPOSTDTField;
        
        private string cURNCYIDField;
        
        private int cURRINDXField;
        
        private string fROMCURRField;
        
        private int dECPLCURField;
        
        private string uSERIDField;
        
        private string uSRDEFND1Field;
        
        private string uSRDEFND2Field;
        
        private string uSRDEFND3Field;
        
        private string uSRDEFND4Field;
        
        private string uSRDEFND5Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string VENDORID {
            get {
                return this.vENDORIDField;
            }
            set {
                this.vENDORIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string APFRDCNM {
            get {
                return this.aPFRDCNMField;
            }
            set {
                this.aPFRDCNMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VCHRNMBR {
            get {
                return this.vCHRNMBRField;
            }
            set {
                this.vCHRNMBRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int APFRDCTY {
            get {
                return this.aPFRDCTYField;
            }
            set {
                this.aPFRDCTYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string APPLYDATE {
            get {
                return this.aPPLYDATEField;
            }
            set {
                this.aPPLYDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal APPTOAMT {
            get {
                return this.aPPTOAMTField;
            }
            set {
                this.aPPTOAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string APTODCNM {
            get {
                return this.aPTODCNMField;
            }
            set {
                this.aPTODCNMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string APTVCHNM {
            get {
                return this.aPTVCHNMField;
            }
            set {
                this.aPTVCHNMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int APTODCTY {
            get {
                return this.aPTODCTYField;
            }
            set {
                this.aPTODCTYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal DISTKNAM {
            get {
                return this.dISTKNAMField;
            }
            set {
                this.dISTKNAMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DISTKNAMSpecified {
            get {
                return this.dISTKNAMFieldSpecified;
            }
            set {
                this.dISTKNAMFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "0")]
        public decimal WROFAMNT {
            get {
                return this.wROFAMNTField;
            }
            set {
                this.wROFAMNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string GLPOSTDT {
            get {
                return this.gLPOSTDTField;
            }
            set {
                this.gLPOSTDTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string CURNCYID {
            get {
                return this.cURNCYIDField;
            }
            set {
                this.cURNCYIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "0")]
        public int CURRINDX {
            get {
                return this.cURRINDXField;
            }
            set {
                this.cURRINDXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string FROMCURR {
            get {
                return this.fROMCURRField;
            }
            set {
                this.fROMCURRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int DECPLCUR {
            get {
                return this.dECPLCURField;
            }
            set {
                this.dECPLCURField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string USERID {
            get {
                return this.uSERIDField;
            }
            set {
                this.uSERIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string USRDEFND1 {
            get {
                return this.uSRDEFND1Field;
            }
            set {
                this.uSRDEFND1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string USRDEFND2 {
            get {
                return this.uSRDEFND2Field;
            }
            set {
                this.uSRDEFND2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string USRDEFND3 {
            get {
                return this.uSRDEFND3Field;
            }
            set {
                this.uSRDEFND3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string USRDEFND4 {
            get {
                return this.uSRDEFND4Field;
            }
            set {
                this.uSRDEFND4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string USRDEFND5 {
            get {
                return this.uSRDEFND5Field;
            }
            set {
                this.uSRDEFND5Field = value;
            }
        }
    }
}

#pragma warning restore 1591
