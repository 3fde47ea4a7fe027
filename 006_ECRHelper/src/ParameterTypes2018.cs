/*
 * Records the value type of each parameter of a loaded Crystal report as an integer keyed by
 * parameter name, which can be read back by name or by position. Parms is a public field that the
 * caller must assign before LoadReport, and Dispose sets it to null.
 */
using CrystalDecisions.CrystalReports.Engine;
using ECR.Common.Descriptor;
using System;
using System.Collections.Generic;
using ECRViewer2018.BAL;
using System.Linq;
using System.Reflection;
using EvtaNex.ErrHandler;
using EvtaNex.Logging;
using CrystalDecisions.Shared;

namespace ECR.Helper
{
    public class ParameterTypes2018 : IDisposable
    {
        private bool disposed = false;

        public Dictionary<string, int> Parms;

        // Define an indexer of type int
        public int this[string key]
        {
            get
            {
                return Parms[key];
            }
            set
            {
                Parms[key] = value;
            }
        }

        public int ElementAt(int key)
        {
            var v = Parms.ElementAt(key);

            return v.Value;
        }

        public string KeyAt(int index)
        {
            var v = Parms.ElementAt(index);

            return v.Key;
        }

        public string LoadReport(CRViewer2018 viewer)
        {
            Logger.WriteLine(LogLine.Method, MethodBase.GetCurrentMethod().Name,
                 MethodBase.GetCurrentMethod().DeclaringType);

            string errorMessage;
            try
            {
                // Same guard as the prompt loader: a non-empty string source on an unloaded
                // document is rejected, here with the Invalid2 message.
                if (viewer.ReportSource != null && !String.IsNullOrEmpty(viewer.ReportSource as string) &&
                !viewer.ReportDocument.IsLoaded)
                {
                    throw new CrystalReportsException(EvtaNex.ErrHandler.Messages.Invalid2);
                }

                ParameterFieldDefinitions myParamDefs = viewer.ReportDocument.DataDefinition.ParameterFields;
                for (int i = 0; i < myParamDefs.Count; i++)
                {
                    // ValueType is stored as the integer value of its enum, so callers compare
                    // numbers. A duplicate name makes Add throw, which comes back as the returned
                    // message.
                    this.Parms.Add(myParamDefs[i].Name, (int)myParamDefs[i].ValueType);
                }

                errorMessage = String.Empty;
            }
            catch (NullReferenceException)
            {
                errorMessage = EvtaNex.ErrHandler.Messages.NullRef;
            }
            catch (Exception ce)
            {
                errorMessage = ce.Message;
            }

            return errorMessage;
        }

        public void Dispose()
        {
            Dispose(true);    // There will be potentially enough resources
            GC.SuppressFinalize(this);      // in the dispose to warrant
        }

        // Protected implementation of Dispose method.
        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose returns here. After the first, Parms is null and the indexer and
            // accessors throw.
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                Parms = null;
            }

            // Note disposing has been done.
            disposed = true;
        }
    }
}
