/*
 * Holds one receivables apply pair for reporting through apply events: the from document, the to
 * document, their RM document types, the amount and date applied, and optionally a customer
 * number. Three constructors accept the document types as short, int or RMDocumentTypes, and the
 * date as a DateTime? or a string. Each rejects a null or empty document number with
 * ArgumentNullException, and the ones that take a customer number check it too. A missing amount
 * becomes zero.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using EvtaNex.Common.Descriptor;
using EvtaNex.Shared;

namespace EvtaNex.Econnect.Models
{
    /// <summary>
    /// Plain mutable properties. The parameterless constructor leaves strings null, types at their
    /// zero value, the amount at 0 and the date at DateTime.MinValue.
    /// </summary>
    public class EconnectAppliedDocument
    {
        private string _customerNumber;
        public string CustomerNumber
        {
            get => _customerNumber;
            set => _customerNumber = value;
        }

        private string _appliedFromDocumentNumber;
        public string AppliedFromDocumentNumber
        {
            get => _appliedFromDocumentNumber;
            set => _appliedFromDocumentNumber = value;
        }

        private string _appliedToDocumentNumber;
        public string AppliedToDocumentNumber
        {
            get => _appliedToDocumentNumber;
            set => _appliedToDocumentNumber = value;
        }

        private RMDocumentTypes _appliedFromDocumentType;
        public RMDocumentTypes AppliedFromDocumentType
        {
            get => _appliedFromDocumentType;
            set => _appliedFromDocumentType = value;
        }

        private RMDocumentTypes _appliedToDocumentType;
        public RMDocumentTypes AppliedToDocumentType
        {
            get => _appliedToDocumentType;
            set => _appliedToDocumentType = value;
        }

        private decimal _appliedAmount;
        public decimal AppliedAmount
        {
            get => _appliedAmount;
            set => _appliedAmount = value;
        }

        private DateTime _appliedDate;
        public DateTime AppliedDate
        {
            get => _appliedDate;
            set => _appliedDate = value;
        }

        public EconnectAppliedDocument()
        {
        }

        /// <summary>
        /// No customer number is set here, so CustomerNumber stays null. Example: appliedAmount
        /// null and appliedDate null give AppliedAmount 0.00 and AppliedDate today's local date at
        /// midnight.
        /// </summary>
        public EconnectAppliedDocument(string appFromDocNumber, short appFromDocType, string appToDocNumber, short appToDocType, decimal? appliedAmount, DateTime? appliedDate)
        {
            if (string.IsNullOrEmpty(appFromDocNumber))
                throw new ArgumentNullException(nameof(appFromDocNumber));
            if (string.IsNullOrEmpty(appToDocNumber))
                throw new ArgumentNullException(nameof(appToDocNumber));

            AppliedToDocumentNumber = appToDocNumber;
            AppliedFromDocumentNumber = appFromDocNumber;
            // The short codes go through the ToEnumValue extension rather than a direct cast.
            AppliedToDocumentType = appToDocType.ToEnumValue<RMDocumentTypes, short>();
            AppliedFromDocumentType = appFromDocType.ToEnumValue<RMDocumentTypes, short>();
            AppliedAmount = appliedAmount.GetValueOrDefault(0.00m);
            AppliedDate = appliedDate.GetValueOrDefault(DateTime.Now.Date);
        }

        /// <summary>
        /// Takes int document types and a string date parsed by ToDate. The customer number is
        /// required here, and "N/A" passes the check.
        /// </summary>
        public EconnectAppliedDocument(string customerNumber, string appFromDocNumber, int appFromDocType, string appToDocNumber, int appToDocType, decimal? appliedAmount, string appliedDate)
        {
            if (string.IsNullOrEmpty(customerNumber))
                throw new ArgumentNullException(nameof(customerNumber));
            if (string.IsNullOrEmpty(appFromDocNumber))
                throw new ArgumentNullException(nameof(appFromDocNumber));
            if (string.IsNullOrEmpty(appToDocNumber))
                throw new ArgumentNullException(nameof(appToDocNumber));

            CustomerNumber = customerNumber;
            AppliedToDocumentNumber = appToDocNumber;
            AppliedFromDocumentNumber = appFromDocNumber;
            AppliedToDocumentType = appToDocType.ToEnumValue<RMDocumentTypes, int>();
            AppliedFromDocumentType = appFromDocType.ToEnumValue<RMDocumentTypes, int>();
            AppliedAmount = appliedAmount.GetValueOrDefault(0.00m);
            // Unlike the first constructor, there is no today default; whatever ToDate returns for
            // the string is stored.
            AppliedDate = appliedDate.ToDate();
        }

        /// <summary>
        /// Same checks as the int overload, but the document types already arrive as enum values
        /// and are stored as given.
        /// </summary>
        public EconnectAppliedDocument(string customerNumber, string appFromDocNumber, RMDocumentTypes appFromDocType, string appToDocNumber, RMDocumentTypes appToDocType, decimal? appliedAmount, string appliedDate)
        {
            if (string.IsNullOrEmpty(customerNumber))
                throw new ArgumentNullException(nameof(customerNumber));
            if (string.IsNullOrEmpty(appFromDocNumber))
                throw new ArgumentNullException(nameof(appFromDocNumber));
            if (string.IsNullOrEmpty(appToDocNumber))
                throw new ArgumentNullException(nameof(appToDocNumber));

            CustomerNumber = customerNumber;
            AppliedToDocumentNumber = appToDocNumber;
            AppliedFromDocumentNumber = appFromDocNumber;
            AppliedToDocumentType = appToDocType;
            AppliedFromDocumentType = appFromDocType;
            AppliedAmount = appliedAmount.GetValueOrDefault(0.00m);
            AppliedDate = appliedDate.ToDate();
        }

        /// <summary>
        /// Uses the PropertiesToString extension on this instance.
        /// </summary>
        public override string ToString()
        {
            return this.PropertiesToString();
        }
    }
}
