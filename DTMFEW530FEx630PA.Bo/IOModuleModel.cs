/*
 * Defines the data model for I/O slots and modules, with change notification so that bound views
 * can follow edits. IOModuleModel holds the slot and module collections. ModuleDefinition can be
 * built from a quoted module text, taking a name and a hex data string from it, and it also
 * carries XML attributes for serialization. SlotDefinition keeps the module currently selected for
 * a slot and compares its ID with a saved ID to keep HasValueModified up to date.
 */
namespace DTMFEW530FEx630PA.Bo
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;

    public class IOModuleModel : INotifyPropertyChanged
    {
        #region "Constants"
        
        public const string Module = "Module";
        public const string EndModule = "EndModule";
        public const string SlotDefinition = "SlotDefinition";
        public const string EndSlotDefinition = "EndSlotDefinition";

        #endregion

        #region "Private Members"

        ObservableCollection<SlotDefinition> _Slots;
        ObservableCollection<ModuleDefinition> _Modules;

        #endregion

        #region "Public Properties"

        public ObservableCollection<SlotDefinition> Slots
        {
            get
            {
                return _Slots;
            }
            set
            {
                _Slots = value;
                // Raising Slots here only covers replacing the whole collection; adds and removes
                // inside it are reported by ObservableCollection itself.
                OnPropertyChanged("Slots");
            }
        }

        public ObservableCollection<ModuleDefinition> Modules
        {
            get
            {
                return _Modules;
            }
            set
            {
                _Modules = value;
                OnPropertyChanged("Modules");
            }
        }

        #endregion

        /// <summary>
        /// Both collections start empty rather than null, so callers can add items straight away.
        /// No handler can be attached yet, so the events raised here reach no one.
        /// </summary>
        public IOModuleModel()
        {
            Slots = new ObservableCollection<SlotDefinition>();
            Modules = new ObservableCollection<ModuleDefinition>();
        }

        #region "Events"

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(String PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
        }

        #endregion

    }

    [Serializable]
    [XmlType]
    public class ModuleDefinition : INotifyPropertyChanged
    {
        [XmlAttribute("ID")]
        public string ID { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Data")]
        public string Data { get; set;}

        [XmlAttribute("SlotId")]
        public string SlotId { get; set; }

        [XmlAttribute("SlotName")]
        public string SlotName { get; set; }

        [XmlAttribute("SelectedIndex")]
        public string SelectedIndex { get; set; }

        ObservableCollection<ModuleDefinition> _SelectedModulesList;
        public ObservableCollection<ModuleDefinition> SelectedModulesList
        {
            get
            {
                return _SelectedModulesList;
            }
            set
            {
                _SelectedModulesList = value;
            }
        }
        /// <summary>
        /// The trimmed id becomes ID. moduleData is split on double quotes and empty pieces are
        /// dropped; the first remaining piece is Name and the second is Data. Fewer than two
        /// non-empty pieces makes the indexing throw ArgumentOutOfRangeException, and a null id or
        /// moduleData throws NullReferenceException.
        /// </summary>
        public ModuleDefinition(string id, string moduleData)
        {
            ID = id.Trim();

            var moduleList = moduleData.Split(new char[] { '\"' }).ToList();

            if (moduleList != null)
            {
                /* NOTE :   One Line Module Content is as follows 
                 * //<Module ID="M[1]" Name="0 Byte Module" Data="0x00"/>
                 * 
                 * If we split the line by delimiter '\"'
                 *      The First String is Module Name
                 *          Eg Name = 0 Byte Module in above sample
                 *      The Second String is Module Data
                 */
                moduleList = moduleList.Where(S => !string.IsNullOrEmpty(S)).ToList();

                if (moduleList != null)
                {
                    Name = moduleList[0].Trim();

                    // For example, pieces "0 Byte Module" and "0x01,0x02" give Name "0 Byte
                    // Module". The data becomes "0x010x02", then "0X010X02" after uppercasing, and
                    // then "0102". Spaces inside the data are not removed.
                    Data = moduleList[1].Trim();
                    Data = Data.Replace(",", string.Empty);
                    // Uppercasing before removing the prefix strips both the "0x" and "0X" forms
                    // with a single Replace.
                    Data = Data.ToUpper().Replace("0X",string.Empty);
                }
            }
        }

        /// <summary>
        /// Leaves every property null. XmlSerializer needs a public parameterless constructor to
        /// create instances when deserializing.
        /// </summary>
        public ModuleDefinition()
        {
            
        }

        #region "Events"

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(String PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
        }

        #endregion
    }

    public class SlotDefinition : INotifyPropertyChanged
    {
       public string ID { get; set; }

       public string Name { get; set; }

        public List<string> Modules { get; set; }
        public string DefaultModule { get; set; }

        ObservableCollection<ModuleDefinition> _ModulesList;
        public ObservableCollection<ModuleDefinition> ModulesList
        {
            get
            {
                return _ModulesList;
            }
            set
            {
                _ModulesList = value;
                OnPropertyChanged("ModulesList");
            }
        }

        ModuleDefinition _SelectedModule;
        public ModuleDefinition SelectedModule 
        {
            get 
            {
                return _SelectedModule;
            }
            set 
            {
                _SelectedModule = value;
                // The flag is true whenever the selected module's ID differs from the saved ID,
                // using ordinal, case-sensitive string equality. For example, with a saved "M[1]",
                // selecting "M[2]" sets it to true and selecting "M[1]" again sets it back to
                // false. A null selection matches only a null saved ID.
                HasValueModified = ((SavedSelectedModuleId == _SelectedModule?.ID) ? false : true);
                OnPropertyChanged("SelectedModule");
            } 
        }

        string _SavedSelectedModuleId;
        public string SavedSelectedModuleId
        {
            get
            {
                return _SavedSelectedModuleId;
            }
            set
            {
                _SavedSelectedModuleId = value;
                // The same test is repeated here, so the flag comes out the same whichever of the
                // two properties is set last. Setting the saved ID to the current selection's ID
                // clears the flag.
                HasValueModified = ((SavedSelectedModuleId == _SelectedModule?.ID) ? false : true);
                OnPropertyChanged("SavedSelectedModuleId");
            }
        }

        bool _HasValueModified;
        /// <summary>
        /// This property can also be set directly, but the next change to SelectedModule or
        /// SavedSelectedModuleId recomputes and overwrites it.
        /// </summary>
        public bool HasValueModified
        {
            get
            {
                return _HasValueModified;
            }
            set
            {
                _HasValueModified = value;
                OnPropertyChanged("HasValueModified");
            }
        }

        #region "Events"

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(String PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
        }

        #endregion
    }
}
