/*
 * Checks WinForms input against an IRequiredProperties rule set. ValidateObject reads the
 * control's value by its type, then runs the checks in a fixed order: default emptiness logic,
 * then the invalid-value list (which can depend on other controls), then the valid-value list. The
 * first check that fails puts the error message on the rule's ErrorProviderControl and returns
 * true, so true means "invalid". The dependent-control helpers look at ComboBox and CheckBox
 * states to decide whether an invalid value counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvtaNex.Exceptions;
using EvtaNex.InterFaces;
using EvtaNex.Shared;

namespace EvtaNex.Validations
{
    public abstract class Validator
    {
        /// <summary>
        /// Returns false when requiredObj is null or every check passes. On a pass it never calls
        /// SetError, so clearing an earlier error is up to the caller.
        /// </summary>
        public virtual bool ValidateObject(Control control, IRequiredProperties requiredObj, ErrorProvider errorProvider1)
        {
            try
            {
                if (requiredObj != null)
                {
                    object value = null;
                    // The order of these checks decides the value: DateTime for a date picker,
                    // text for a text box, SelectedValue (which may be null) for a combo box, and
                    // bool for a check box. The type-name test runs only when none of these match,
                    // and any other control leaves value null.
                    if (control is DateTimePicker)
                    {
                        value = (control as DateTimePicker).Value;
                    }
                    else if (control is TextBoxBase)
                    {
                        value = (control as TextBoxBase).Text;
                    }
                    else if (control is ComboBox)
                    {
                        value = (control as ComboBox).SelectedValue;
                    }
                    else if (control is CheckBox)
                    {
                        value = (control as CheckBox).Checked;
                    }
                    else if (control.GetType().UnderlyingSystemType.Name.Equals("GPAccountNumber"))
                    {
                        value = control.Text;
                    }

                    // The default logic runs before the list checks and does not depend on
                    // Required.
                    if(requiredObj.ApplyDefualtLogic && !PassedDefaultLogic(control, requiredObj))
                    {
                        errorProvider1.SetError(requiredObj.ErrorProviderControl, requiredObj.ErrorMessage);
                        return true;
                    }

                    // Values are compared with Equals, which depends on type: a boxed int 0 does
                    // not equal the string "0".
                    if (requiredObj.Required && requiredObj.InValidData != null)
                    {
                        if (requiredObj.DependentControls != null)
                        {
                            foreach (var errorValues in requiredObj.InValidData)
                            {
                                // With DependentControls, a match counts only if some dependent is
                                // triggered. For example, InValidData {""}, an empty text box and
                                // a checked CheckBox with RequiredData {true} gives an error.
                                if (errorValues.Equals(value) && ValidateDependingControls(requiredObj.DependentControls))
                                {
                                    errorProvider1.SetError(requiredObj.ErrorProviderControl, requiredObj.ErrorMessage);
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            foreach (var errorValues in requiredObj.InValidData)
                            {
                                if (errorValues.Equals(value))
                                {
                                    errorProvider1.SetError(requiredObj.ErrorProviderControl, requiredObj.ErrorMessage);
                                    return true;
                                }
                            }
                        }
                    }

                    #region Required and valid Data Points. 
                    if (requiredObj.Required && requiredObj.ValidData != null)
                    {
                        // The value must equal at least one entry, so an empty ValidData list
                        // fails every value.
                        if (!requiredObj.ValidData.Any(r => r.Equals( value)))
                        {
                            errorProvider1.SetError(requiredObj.ErrorProviderControl, requiredObj.ErrorMessage);
                            return true;
                        }
                    }
                    #endregion
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }

        }

        #region Logic
        /// <summary>
        /// Returns false only when a check raises ValidationDefaultException. Other exceptions are
        /// logged and passed on.
        /// </summary>
        private bool PassedDefaultLogic(Control control, IRequiredProperties requiredObj)
        {
            try
            {
                // This is an exact base-type comparison, so only classes that derive directly from
                // TextBoxBase get the empty-text check, and a subclass of TextBox does not.
                if(control.GetType().BaseType == typeof(TextBoxBase))
                {
                    ApplyStringLogic(control, requiredObj);
                }
                // The match uses the bare runtime type name without namespace, so any class named
                // GPAccountNumber qualifies.
                if(control.GetType().Name == "GPAccountNumber")
                {
                    ApplyGPAccountNumberLogic(control, requiredObj);
                }
                return true;
            }
            catch (ValidationDefaultException)
            {
                return false;
            }
            catch (Exception e)
            {
                Shared.Common.DebugWriteLineException(e);
                throw;
            }
        }

        private bool ApplyStringLogic(Control control, IRequiredProperties requiredObj)
        {
            try
            {
                if (string.IsNullOrEmpty(control.Text))
                {
                    // An empty value is reported by throwing, and PassedDefaultLogic turns that
                    // into false. The exception is logged here first.
                    throw new ValidationDefaultException();
                }
                else
                {
                    return true;
                }
               
            }
            catch (Exception e)
            {
                Shared.Common.DebugWriteLineException(e);
                throw;
            }
        }

        private bool ApplyGPAccountNumberLogic(Control control, IRequiredProperties requiredObj)
        {
            try
            {
                // If the control does not implement IGPAccountNumber, the cast gives null and the
                // call throws NullReferenceException, which is logged and passed on.
                if (string.IsNullOrEmpty((control as IGPAccountNumber).Value))
                {
                    throw new ValidationDefaultException();
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {
                Shared.Common.DebugWriteLineException(e);
                throw;
            }
        }

        #endregion


        /// <summary>
        /// Returns true if any dependent control is in a triggering state, and false for null or an
        /// empty list.
        /// </summary>
        public virtual bool ValidateDependingControls(IEnumerable<object> items)
        {
            if (items == null)
            {
                return false;
            }

            // Each item is cast to DependentControl, so any other item type throws
            // InvalidCastException.
            foreach (DependentControl reqItem in items)
            {
                if (ValidateDependingControl(reqItem))
                {
                    return true;
                }
            }
            return false;
        }

        public virtual bool ValidateDependingControl(IDependentControl item)
        {
            try
            {

                if (item == null)
                {
                    return false;
                }

                // Only exact ComboBox and CheckBox types are checked, so subclasses of either
                // never trigger.
                if (item.Control.GetType() == typeof(ComboBox))
                {
                    ComboBox dependent = item.Control as ComboBox;
                    if (item.InvalidData != null)
                    {
                        if (item.InvalidData.Contains(dependent.SelectedValue))
                        {
                            return true;
                        }
                    }
                }

                if (item.Control.GetType() == typeof(CheckBox))
                {
                    CheckBox dependent6 = item.Control as CheckBox;
                    // For CheckBox dependents, RequiredData must be non-null. For example,
                    // RequiredData {true} with the box checked returns true.
                    if (item.RequiredData.Contains(dependent6.Checked))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception)
            {
                throw;
            }

        }

        public virtual bool IsDependingControlRequired(IDependentControl item)
        {
            try
            {
                if (item == null)
                {
                    return false;
                }

                if (item.Control.GetType() == typeof(ComboBox))
                {
                    ComboBox dependent = item.Control as ComboBox;
                }

                return false;
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
