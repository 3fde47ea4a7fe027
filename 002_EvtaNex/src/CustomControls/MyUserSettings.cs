/*
 * Holds the user-scoped settings for the login form. Only LastSystemDatabase goes through the
 * indexer of ApplicationSettingsBase, so only it is loaded and saved by the settings provider,
 * with "DYNAMICS" as its default. The other properties store their values in private fields
 * instead, so the base class neither loads nor saves them. They start at the field defaults: null
 * strings, false and DateTime.MinValue.
 */
namespace EvtaNex.CustomControls
{
    using System;
    using System.Configuration;

    public class MyUserSettings : ApplicationSettingsBase
    {
        string LastUserID_;
        string LastPassword_;
        string LastDatasourceName_;
        bool ShowActiveOnly_;
        DateTime LastReset_;

        [UserScopedSetting()]
        [DefaultSettingValue("DYNAMICS")]
        public string LastSystemDatabase
        {
            get
            {
                // The string key matches the property name, which is how the base class finds the
                // metadata declared by the attributes above.
                return (string)this["LastSystemDatabase"];
            }
            set
            {
                this["LastSystemDatabase"] = value;
            }
        }

        /// <summary>
        /// From here on, each property's attributes register a setting with the base class, but the
        /// getter and setter use only the private field, so the registered setting's value is never
        /// read or written through these properties.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string LastUserID
        {
            get
            {
                return this.LastUserID_;
            }
            set
            {
                this.LastUserID_ = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string LastPassword
        {
            get
            {
                return this.LastPassword_;
            }
            set
            {
                this.LastPassword_ = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string LastDatasourceName
        {
            get
            {
                return this.LastDatasourceName_;
            }
            set
            {
                this.LastDatasourceName_ = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public bool ShowActiveOnly
        {
            get
            {
                return this.ShowActiveOnly_;
            }
            set
            {
                this.ShowActiveOnly_ = value;
            }
        }


        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public DateTime LastReset
        {
            get
            {
                return this.LastReset_;
            }
            set
            {
                this.LastReset_ = value;
            }
        }
    }
}
