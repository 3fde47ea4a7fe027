using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace EvtaNex.Econnect.Models {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class twoEconnectRMApplySansReceipt {
        
        private string custNumField;
        
        private string apfrDocNumField;
        
        private int apfrDocTypField;
        
        private string applyDateField;
        
        private decimal applyToTransactionAmountField;

        private string apToDocNumField1;

        private int apToDocTyp;

        private decimal distKnAmount;

        private bool distKnAmountSpecified;

        private decimal writeAmount;

        private string glPostingDate;

        private string currencyID;

        private int currencyIndex;

        private string fromCurr;

        private string usrDef1;

        private string usrDef2;

        private string usrDef3;

        private string usrDef4;

        private string usrDef5;
        
        public twoEconnectRMApplySansReceipt() {
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string CUSTNMBR {
            get {
                return this.custNumField;
            }
            set {
                this.custNumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string APFRDCNM {
            get {
                return this.apfrDocNumField;
            }
            set {
                this.apfrDocNumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int APFRDCTY {
            get {
                return this.apfrDocTypField;
            }
            set {
                this.apfrDocTypField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string APPLYDATE {
            get {
                return this.applyDateField;
            }
            set {
                this.applyDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal APPTOAMT {
            get {
                return this.applyToTransactionAmountField;
            }
            set {
                this.applyToTransactionAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string APTODCNM {
            get {
                return this.apToDocNumField1;
            }
            set {
                this.apToDocNumField1 = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int APTODCTY {
            get {
                return this.apToDocTyp;
            }
            set {
                this.apToDocTyp = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal DISTKNAM {
            get {
                return this.distKnAmount;
            }
            set {
                this.distKnAmount = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DISTKNAMSpecified {
            get {
                return this.distKnAmountSpecified;
            }
            set {
                this.distKnAmountSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "0")]
        public decimal WROFAMNT {
            get {
                return this.writeAmount;
            }
            set {
                this.writeAmount = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string GLPOSTDT {
            get {
                return this.glPostingDate;
            }
            set {
                this.glPostingDate = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string CURNCYID {
            get {
                return this.currencyID;
            }
            set {
                this.currencyID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "0")]
        public int CURRINDX {
            get {
                return this.currencyIndex;
            }
            set {
                this.currencyIndex = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string FROMCURR {
            get {
                return this.fromCurr;
            }
            set {
                this.fromCurr = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string USRDEFND1 {
            get {
                return this.usrDef1;
            }
            set {
                this.usrDef1 = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string USRDEFND2 {
            get {
                return this.usrDef2;
            }
            set {
                this.usrDef2 = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string USRDEFND3 {
            get {
                return this.usrDef3;
            }
            set {
                this.usrDef3 = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string USRDEFND4 {
            get {
                return this.usrDef4;
            }
            set {
                this.usrDef4 = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string USRDEFND5 {
            get {
                return this.usrDef5;
            }
            set {
                this.usrDef5 = value;
            }
        }
    }
}
