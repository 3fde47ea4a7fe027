/*
 * Reads, adds, replaces and deletes elements in the XML file at configInfo.ConfigFile, and offers
 * extension methods that query elements a caller has already loaded. Each method that touches the
 * file rejects an empty or null path with ArgumentException, throws ApplicationException when
 * VerifyConfig returns false, loads the whole document, and finds nodes by nested Descendants
 * names or by an XPath expression evaluated from the root; writers then save the whole document
 * back to the same path. A NullReferenceException raised while locating nodes is replaced by one
 * whose message names the missing element or expression. Encrypted values are decrypted through
 * Security on read and encrypted by WriteConfigInfoNew on write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using EvtaNex.Authentication;
using EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing;
using EvtaNex.Data;
using System.Xml.Linq;
using System.Xml.XPath;

namespace EvtaNex.Xml
{
    public static class ConfigHelper
    {
        /// <summary>
        /// Collects the trimmed text of each descendant element named parm, at any depth, into a
        /// new collection. MailAddressCollection.Add parses each text as one or more
        /// comma-separated addresses and throws on malformed text, which reaches the caller. No
        /// match gives an empty collection.
        /// </summary>
        public static MailAddressCollection CreateAddressCollection(this IEnumerable<XElement> mailAddresses, string parm)
        {
            try
            {
                var maCollect = new MailAddressCollection();
                foreach (var address in mailAddresses.Descendants(parm))
                {
                    maCollect.Add(address.Value.Trim());
                }
                return maCollect;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally { }
        }

        #region CreateConfigInfoNode

        /// <summary>
        /// Appends an empty element named child to the one element named parent found anywhere in
        /// the file. It adds a new child even when one with that name exists. No parent leaves
        /// loadConfig null and becomes the rewrapped NullReferenceException. Two or more parents
        /// make SingleOrDefault throw InvalidOperationException before Save, so the file is
        /// untouched.
        /// </summary>
        public static void CreateConfigInfoNode(ConfigFileInfo configInfo, string parent, string child)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                // A failed verification throws before the file is opened, so nothing is read or
                // written.
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        var load = XDocument.Load(configInfo.ConfigFile);
                        var loadConfig = load.Descendants(parent).SingleOrDefault();
                        loadConfig.Add(new XElement(child));
                        load.Save(configInfo.ConfigFile);
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(parent + " Element not found in Config.Xml");
                    }
                    catch (System.Exception)
                    {
                        throw;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            finally { }
        }

        /// <summary>
        /// The expression is evaluated with the root element as context node, so a relative path
        /// such as "Mail/Smtp" names elements below the root. Only the first match receives xml. No
        /// match makes Add throw NullReferenceException, which is rewrapped with the expression in
        /// its message.
        /// </summary>
        public static void CreateConfigInfoNode(ConfigFileInfo configInfo, string xPression, XElement xml)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        var load = XDocument.Load(configInfo.ConfigFile);
                        load.Root.XPathSelectElement(xPression).Add(xml);
                        load.Save(configInfo.ConfigFile);
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(xPression + " Element not found in Config.Xml");
                    }
                    catch (System.Exception)
                    {
                        throw;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            finally { }
        }
        #endregion
        #region DeleteConfigInfoNode

        /// <summary>
        /// Removes every element the expression selects, not just the first. A selection that is
        /// empty is not an error: Remove does nothing and the unchanged document is still saved.
        /// </summary>
        public static void DeleteConfigInfoNode(ConfigFileInfo configInfo, string xPression)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        var load = XDocument.Load(configInfo.ConfigFile);
                        load.Root.XPathSelectElements(xPression).Remove();
                        load.Save(configInfo.ConfigFile);

                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(xPression + " Element not found in Config.Xml");
                    }
                    catch (System.Exception exc)
                    {
                        throw exc;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
            }
            catch (System.Exception exc)
            {
                throw exc;
            }
            finally { }
        }

        #endregion
        #region DeleteConfigInfoNodeEntry

        /// <summary>
        /// Removes only the first selected element whose text equals value exactly, with no
        /// trimming; XElement.Value concatenates all descendant text. A null value is compared as
        /// the empty string. Example:
        /// &lt;Addr&gt;a&lt;/Addr&gt;&lt;Addr&gt;b&lt;/Addr&gt;&lt;Addr&gt;b&lt;/Addr&gt; with
        /// value "b" removes only the second element.
        /// </summary>
        public static void DeleteConfigInfoNodeEntry(ConfigFileInfo configInfo, string xPression, string value)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        var load = XDocument.Load(configInfo.ConfigFile);
                        var del = load.Root.XPathSelectElements(xPression).FirstOrDefault(e => e.Value == (value ?? String.Empty));
                        // Saving only after a removal leaves the file as it was when no value
                        // matches.
                        if (del != null)
                        {
                            del.Remove();
                            load.Save(configInfo.ConfigFile);
                        }
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(xPression + " Element not found in Config.Xml");
                    }
                    catch (System.Exception)
                    {
                        throw;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            finally { }
        }
        #endregion

        #region ExistsConfigInfoNode

        /// <summary>
        /// Looks for child at any depth below any element named parent, without saving. Zero
        /// matches return false and exactly one returns true. Two or more, such as the same child
        /// under two parents, make SingleOrDefault throw InvalidOperationException, so this cannot
        /// detect duplicates.
        /// </summary>
        public static bool ExistsConfigInfoNode(ConfigFileInfo configInfo, string parent, string child)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        XDocument load = XDocument.Load(configInfo.ConfigFile);
                        var loadConfig = (from c in load.Descendants(parent).Descendants(child) select c).SingleOrDefault();
                        if (loadConfig == null)
                            return false;
                        else
                            return true;
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(parent + " Element not found in Config.Xml");
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }

            }
            catch (System.Exception)
            {
                throw;
            }
            finally { }
        }
        /// <summary>
        /// XPathSelectElement returns the first match or null, so one or many matches both return
        /// true. The file is only read.
        /// </summary>
        public static bool ExistsConfigInfoNode(ConfigFileInfo configInfo, string xPression)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        var loadConfig = XDocument.Load(configInfo.ConfigFile).Root.XPathSelectElement(xPression);
                        if (loadConfig == null)
                            return false;
                        else
                            return true;
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(xPression + " Element not found in Config.Xml");
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            finally { }
        }

        /// <summary>
        /// In-memory form of ExistsConfigInfoNode with the same zero, one or many results, but with
        /// no file and no VerifyConfig. Descendants searches below each given element, so an
        /// element in the sequence that is itself named parent is not matched.
        /// </summary>
        public static bool ExistsElement(this IEnumerable<XElement> xml, string parent, string child)
        {
            if ((from c in xml.Descendants(parent).Descendants(child) select c).SingleOrDefault() == null)
                return false;
            else
                return true;
        }

        #endregion

        /// <summary>
        /// The branches read different things. Unencrypted, attribute is an attribute on direct
        /// children named parent. Encrypted, it names a descendant element below descendant parent
        /// elements, whose text is decrypted. In either branch no match throws
        /// NullReferenceException from .Value, and several matches throw InvalidOperationException.
        /// </summary>
        public static string GetAttributValue(this IEnumerable<XElement> xml, string parent, string attribute, bool encrypted)
        {
            if (encrypted == false)
                return xml.Elements(parent).Attributes(attribute).SingleOrDefault().Value;
            else
                return Security.ConvertToUnsecureString(Security.ReturnDecryptedPassword(xml.Descendants(parent).Descendants(attribute).SingleOrDefault().Value));
        }

        #region GetConfigInfo
        /// <summary>
        /// Returns the text of the single parm element below any parent element, decrypted when
        /// encrypted is true. No match makes SingleOrDefault return null so .ele throws, which
        /// becomes the message naming parm and parent. Two matches throw InvalidOperationException.
        /// </summary>
        public static string GetConfigInfo(ConfigFileInfo configInfo, string parent, string parm, bool encrypted)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        // XDocument.Load in the query source runs at once, but the select is
                        // deferred, so each SingleOrDefault below walks the loaded tree again.
                        var convert = from c in XDocument.Load(configInfo.ConfigFile).Descendants(parent).Descendants(parm) select new { ele = c.Value };
                        // XElement.Value is never null, so once one element is found this passes
                        // even for an empty element, which returns an empty string.
                        if (convert.SingleOrDefault().ele != null)
                        {
                            if (!encrypted)
                                return convert.SingleOrDefault().ele;
                            else
                                return Security.ConvertToUnsecureString(Security.ReturnDecryptedPassword(convert.SingleOrDefault().ele));
                        }
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(parm + " Element not found in Config.Xml.  Expected to find in parent:<" + parent + ">");
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
                return String.Empty;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally { }
        }

        /// <summary>
        /// Adds one more level to the overload above: parm is looked for below parent elements that
        /// lie below elements named company. Example: company Site, parent Mail, parm Server
        /// matches &lt;Site&gt;&lt;Mail&gt;&lt;Server/&gt;&lt;/Mail&gt;&lt;/Site&gt; but not a
        /// Server under a Mail outside Site.
        /// </summary>
        public static string GetConfigInfo(ConfigFileInfo configInfo, string company, string parent, string parm, bool encrypted)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        var convert = from c in XDocument.Load(configInfo.ConfigFile).Descendants(company).Descendants(parent).Descendants(parm) select new { ele = c.Value };
                        if (convert.SingleOrDefault().ele != null)
                        {
                            if (!encrypted)
                                return convert.SingleOrDefault().ele;
                            else
                                return Security.ConvertToUnsecureString(Security.ReturnDecryptedPassword(convert.SingleOrDefault().ele));
                        }
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(parm + " Element not found in Config.Xml.  Expected to find in parent:<" + parent + ">");
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
                return String.Empty;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally { }
        }

        /// <summary>
        /// Ignores configInfo and never reads the file. It reads attribute from direct children
        /// named parent, like the unencrypted branch of GetAttributValue.
        /// </summary>
        public static string GetConfigInfo(ConfigFileInfo configInfo, IEnumerable<XElement> ele, string parent, string attribute)
        {
            return ele.Elements(parent).Attributes(attribute).SingleOrDefault().Value;
        }

        /// <summary>
        /// Returns the parm elements themselves rather than their text. A query result is never
        /// null, so no match yields an empty sequence. Enumerating the result later walks the
        /// document loaded here, so later changes to the file are not seen.
        /// </summary>
        public static IEnumerable<XElement> GetConfigInfo(ConfigFileInfo configInfo, string parent, string parm)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        var convert = from c in XDocument.Load(configInfo.ConfigFile).Descendants(parent).Descendants(parm) select c;
                        if (convert != null)
                            return convert;
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(parm + " Element not found in Config.Xml.  Expected to find in parent:<" + parent + ">");
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
                return null;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally { }
        }

        /// <summary>
        /// Returns every element the expression selects from the root; no match gives an empty
        /// sequence. Changing the returned elements does not change the file.
        /// </summary>
        public static IEnumerable<XElement> GetConfigInfo(ConfigFileInfo configInfo, string xPression)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        var load = XDocument.Load(configInfo.ConfigFile);
                        return load.Root.XPathSelectElements(xPression);
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(xPression + " Element not found in Config.Xml. ");
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally { }
        }

        #endregion

        public static string GetDSN(string connStr)
        {
            return Connectivity.GetDSNFromConnectionString(connStr);
        }

        #region GetElementValue

        /// <summary>
        /// Returns the first match's text, or null when nothing matches, so a missing element
        /// (null) differs from an empty one (empty string). Encrypted text is trimmed before
        /// decryption, while unencrypted text is returned as stored.
        /// </summary>
        public static string GetElementValue(ConfigFileInfo configInfo, string xPression, bool encrypted)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        var load = XDocument.Load(configInfo.ConfigFile);
                        var ele = load.Root.XPathSelectElement(xPression);
                        if (ele != null)
                        {
                            if (encrypted)
                                return Security.ConvertToUnsecureString(Security.ReturnDecryptedPassword(ele.Value.ToString().Trim()));
                            else
                                return ele.Value;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(xPression + " Element not found in Config.Xml");
                    }
                    catch (System.Exception)
                    {
                        throw;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            finally { }
        }

        /// <summary>
        /// In-memory counterpart of the file-based GetConfigInfo: the single parm text below
        /// descendant parent elements, or null unencrypted when none exists. Several matches throw
        /// InvalidOperationException.
        /// </summary>
        public static string GetElementValue(this IEnumerable<XElement> xml, string parent, string parm, bool encrypted)
        {
            if (encrypted == false)
                return xml.Descendants(parent).Descendants(parm).Select(v => v.Value).SingleOrDefault();
            else
                return Security.ConvertToUnsecureString(Security.ReturnDecryptedPassword(xml.Descendants(parent).Descendants(parm).Select(v => v.Value).SingleOrDefault()));
        }

        #endregion

        /// <summary>
        /// Builds the slash-separated names of the ancestors between root and the element named
        /// name, excluding both. Names match without namespace, and each name must occur once below
        /// xml or SingleOrDefault throws. Example: xml
        /// &lt;Config&gt;&lt;Mail&gt;&lt;Smtp&gt;&lt;Server/&gt;&lt;/Smtp&gt;&lt;/Mail&gt;&lt;/Config&gt;,
        /// root Config, name Server: Smtp gives "/Smtp", Mail gives "/Mail/Smtp", then Mail's
        /// parent is Config so "/Mail/Smtp" is returned. A direct child of root gives the empty
        /// string.
        /// </summary>
        public static string Parents(this XName name, XName root, XElement xml)
        {
            var element = name.LocalName;
            var slashes = String.Empty;
            do
            {
                XElement inner = xml.Descendants(element).SingleOrDefault();
                if (inner.Parent != null && inner.Parent.Name.LocalName != root.LocalName)
                {
                    // Prepending keeps the path ordered from the outermost ancestor down.
                    slashes = ConfigHelper.slash + inner.Parent.Name.LocalName + slashes;
                    element = inner.Parent.Name.LocalName;
                    continue;
                }
                // Only the first step exits here; later steps stop in the while condition, which
                // tests the same thing.
                if (inner.Parent != null && inner.Parent.Name.LocalName == root.LocalName)
                    return slashes;
            } while (xml.Descendants(element).SingleOrDefault().Parent != null && xml.Descendants(element).SingleOrDefault().Parent.Name.LocalName != root.LocalName);


            return slashes;
        }

        /// <summary>
        /// Each method here that loads the file calls this first, and turns a false result into
        /// ApplicationException.
        /// </summary>
        public static bool VerifyConfig(ConfigFileInfo configInfo)
        {
            return EvtaNex.ConfigProcessing.Common.VerifyConfig(configInfo);
        }

        #region WriteConfigInfo
        /// <summary>
        /// Sets the text of a child named parm on every element named parent, adding the child
        /// where missing and writing value as given. SetElementValue removes the child when value
        /// is null. With no parent element nothing changes, yet the file is still saved and no
        /// exception is thrown.
        /// </summary>
        [Obsolete("Please use the new Method which accounts for encryption", false)]
        public static void WriteConfigInfo(ConfigFileInfo configInfo, string parent, string parm, string value, bool encrypt)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        var load = XDocument.Load(configInfo.ConfigFile);
                        var convert = from c in load.Descendants(parent) select c;

                        foreach (var x in convert)
                        {
                            x.SetElementValue(parm, value);
                        }
                        load.Save(configInfo.ConfigFile);
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(parm + " Element not found in Config.Xml");
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally { }
        }

        /// <summary>
        /// Same update as WriteConfigInfo, but with encrypt true the value is made a secure string
        /// and encrypted, the form GetConfigInfo and GetElementValue decrypt. Encryption runs once
        /// per matching parent.
        /// </summary>
        public static void WriteConfigInfoNew(ConfigFileInfo configInfo, string parent, string parm, string value, bool encrypt)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        var load = XDocument.Load(configInfo.ConfigFile);
                        var convert = from c in load.Descendants(parent) select c;

                        foreach (var x in convert)
                        {
                            if (encrypt)
                            {
                                x.SetElementValue(parm, Security.ReturnEncryptedPassword(Security.ConvertToSecureString(value)));
                            }
                            else
                            {
                                x.SetElementValue(parm, value);
                            }
                        }
                        load.Save(configInfo.ConfigFile);
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(parm + " Element not found in Config.Xml");
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally { }
        }


        /// <summary>
        /// Removes every parm element at any depth below any parent, then appends xml as a direct
        /// child of the single parent. With no parent or several, the exception comes before Save,
        /// so the file keeps its old content. If xml is not named parm, repeated calls add further
        /// copies.
        /// </summary>
        public static void WriteConfigInfoNode(ConfigFileInfo configInfo, string parent, string parm, XElement xml)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        var load = XDocument.Load(configInfo.ConfigFile);
                        var convert = from c in load.Descendants(parent).Descendants(parm) select c;
                        if (convert != null)
                            convert.Remove();
                        load.Descendants(parent).SingleOrDefault().Add(xml);
                        load.Save(configInfo.ConfigFile);
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(parent + " Element not found in Config.Xml");
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally { }
        }

        /// <summary>
        /// Appends ele to the first element the expression selects and removes nothing, just as the
        /// XPath overload of CreateConfigInfoNode does.
        /// </summary>
        public static void WriteConfigInfoNode(ConfigFileInfo configInfo, string xPression, XElement ele)
        {
            try
            {
                if (configInfo.ConfigFile == String.Empty || configInfo.ConfigFile == null)
                {
                    throw new System.ArgumentException("configFile");
                }
                if (VerifyConfig(configInfo))
                {
                    try
                    {
                        XDocument load = XDocument.Load(configInfo.ConfigFile);
                        load.Root.XPathSelectElement(xPression).Add(ele);
                        load.Save(configInfo.ConfigFile);
                    }
                    catch (System.NullReferenceException)
                    {
                        throw new System.NullReferenceException(xPression + " Element not found in Config.Xml");
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally { }
                }
                else
                {
                    throw new System.ApplicationException("Error in validating the config xml file.");
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally { }
        }
        #endregion

        /// <summary>
        /// These fields are public and not readonly, so any code can reassign them; Parents uses
        /// slash as its separator.
        /// </summary>
        public static string dot = ".";
        public static string dotSlash = "./";
        public static string slash = "/";
    }
}
