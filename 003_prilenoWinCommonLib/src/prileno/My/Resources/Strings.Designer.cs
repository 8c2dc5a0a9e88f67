namespace prileno.My.Resources
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("prileno.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Button_Cancel
        {
            get
            {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
            }
        }

        internal static string Button_OK
        {
            get
            {
                return ResourceManager.GetString("Button_OK", resourceCulture);
            }
        }

        internal static string DialogDatePicker_Title_Text
        {
            get
            {
                return ResourceManager.GetString("DialogDatePicker_Title_Text", resourceCulture);
            }
        }

        internal static string DialogDateTimePicker_ButtonClear_Text
        {
            get
            {
                return ResourceManager.GetString("DialogDateTimePicker_ButtonClear_Text", resourceCulture);
            }
        }

        internal static string DialogDateTimePicker_LabelDate_Text
        {
            get
            {
                return ResourceManager.GetString("DialogDateTimePicker_LabelDate_Text", resourceCulture);
            }
        }

        internal static string DialogDateTimePicker_LabelTime_Text
        {
            get
            {
                return ResourceManager.GetString("DialogDateTimePicker_LabelTime_Text", resourceCulture);
            }
        }

        internal static string DialogDateTimePicker_Title_Text
        {
            get
            {
                return ResourceManager.GetString("DialogDateTimePicker_Title_Text", resourceCulture);
            }
        }

        internal static string dlgCopyFiles_Action_Aborted_Text
        {
            get
            {
                return ResourceManager.GetString("dlgCopyFiles_Action_Aborted_Text", resourceCulture);
            }
        }

        internal static string dlgCopyFiles_Title_Text
        {
            get
            {
                return ResourceManager.GetString("dlgCopyFiles_Title_Text", resourceCulture);
            }
        }

        internal static string General_FolderBrowserFilter_CSV_Text
        {
            get
            {
                return ResourceManager.GetString("General_FolderBrowserFilter_CSV_Text", resourceCulture);
            }
        }

        internal static string General_FolderBrowserFilter_INF_Text
        {
            get
            {
                return ResourceManager.GetString("General_FolderBrowserFilter_INF_Text", resourceCulture);
            }
        }

        internal static string General_FolderBrowserFilter_INI_Text
        {
            get
            {
                return ResourceManager.GetString("General_FolderBrowserFilter_INI_Text", resourceCulture);
            }
        }

        internal static string General_FolderBrowserFilter_REL_Text
        {
            get
            {
                return ResourceManager.GetString("General_FolderBrowserFilter_REL_Text", resourceCulture);
            }
        }

        internal static string General_FolderBrowserFilter_TXT_Text
        {
            get
            {
                return ResourceManager.GetString("General_FolderBrowserFilter_TXT_Text", resourceCulture);
            }
        }

        internal static string General_FolderBrowserFilter_XML_Text
        {
            get
            {
                return ResourceManager.GetString("General_FolderBrowserFilter_XML_Text", resourceCulture);
            }
        }

        internal static string General_FolderBrowserFilter_ZIP_Text
        {
            get
            {
                return ResourceManager.GetString("General_FolderBrowserFilter_ZIP_Text", resourceCulture);
            }
        }

        internal static string General_Label_Copy_Singlefile
        {
            get
            {
                return ResourceManager.GetString("General_Label_Copy_Singlefile", resourceCulture);
            }
        }

        internal static string General_Label_Copy_Text
        {
            get
            {
                return ResourceManager.GetString("General_Label_Copy_Text", resourceCulture);
            }
        }
    }
}
