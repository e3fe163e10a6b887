namespace uFdiUIP.Core.Configuration
{
	using System;
    using System.Collections.Generic;
    using System.Reflection;
	using uFdiUIP.Core.Util;
    using uFdiUIP.Core.Log;
    using uFdiUIP.Core.Common;
    
	/// <summary>
	/// The SmartParserSection is a Section, overriding the Process method to do the parsing of the configuration file.
	/// This is a semantic smart section that preprocesses the UI definition XML file using the typeof attribute, where the element types
	/// are defined in the configurationElementTypeSection
	/// </summary>
	public class SmartParserSection : Section
	{
		/// <summary>
		/// dictionary to hold the property name to PropertyInfo per type. This is used to cache the PropertyInfo of element instances
		/// thus avoiding the repeated call to the reflection method in the deep hierarchy.
		/// </summary>
        protected Dictionary<Type, Dictionary<string, PropertyInfo>> _TypePropertyDictionary = null;

        /// <summary>
        /// logger object to log the traces
        /// </summary>
        protected ILogger _Log = null;

		/// <summary>
		/// SmartParserSection constructor
		/// </summary>
		/// <param name="name">section name</param>
        /// <param name="configuration">Configuration object being created.</param>
		/// <param name="logger">ILogger object instantiated by the application bootstrapper</param>
		public SmartParserSection(string name, IConfiguration configuration, ILogger logger)
			: base(name, configuration, logger)
		{
            // The same logger is also handed to the base Section; this class keeps its own
            // reference for its parsing traces.
            _Log = logger;
            // One cache is shared by every element parsed through this section, keyed first by
            // element type and then by XML attribute name, so reflection over a type's properties
            // runs at most once per distinct attribute name.
            _TypePropertyDictionary = new Dictionary<Type, Dictionary<string, PropertyInfo>>();
		}

		/// <summary>
		/// Creates the Configuration element definition for the typeOf argument. This method will search for the "configurationElementTypeSection" and gets the element for the 
		/// "typeOf" argument. This method uses reflection to instantiate the type
		/// </summary>
		/// <param name="typeOf">type of the element data type as it is in the xml file</param>
		/// <returns>IConfigurationElement instance</returns>
		private IConfigurationElement CreateElementDefinition(string typeOf)
		{
            IConfigurationElement configurationElement = null;
            // The guard runs before the empty check, so whatever Guard does on an empty name
            // happens first; the logged early return below covers the case where Guard lets it
            // through.
            Guard.StringNotNullOrEmpty(typeOf, "typeOf");

            if (string.IsNullOrEmpty(typeOf))
            {
                _Log.Error("SmartParserSection :: CreateElementDefinition : Failed to create Element Definition, Argument is null", LogType.Application);
                return configurationElement;
            }

            // Element classes are resolved by name through the configurationElementTypeSection, so
            // that section must already be loaded before any section that is parsed here.
            Section typeSection = _Configuration.GetSection("configurationElementTypeSection");

            // A missing section, type entry or target class is logged and gives no element.
            if (typeSection == null)
            {
                _Log.Error(string.Format("SmartParserSection :: CreateElementDefinition : Could not find configurationElementTypeSection section in the configuration file for the type {0}", typeOf), LogType.Application);
                return configurationElement;
            }

            if (!typeSection.ContainsElement(typeOf))
            {
                _Log.Error(string.Format("SmartParserSection :: CreateElementDefinition : Could not find typeof attribute definition for the {0} element", typeOf), LogType.Application);
                return configurationElement;
            }

            ElementTypeDefinition elDefinition = typeSection.GetElement(typeOf) as ElementTypeDefinition;

            if (elDefinition == null)
            {
                _Log.Error(string.Format("SmartParserSection :: CreateElementDefinition : Could not find element definition for the {0} element", typeOf), LogType.Application);
                return configurationElement;
            }

            if (elDefinition.TargetType == null)
            {
                _Log.Error(string.Format("SmartParserSection :: CreateElementDefinition : Could not find class definition for the {0} element", typeOf), LogType.Application);
                return configurationElement;
            }

            try
            {
                // The target type needs a public parameterless constructor; a type that does not
                // implement IConfigurationElement gives null here rather than an exception.
                configurationElement = Activator.CreateInstance(elDefinition.TargetType) as IConfigurationElement;
            }
            catch (Exception ex)
            {
                _Log.Exception("SmartParserSection :: CreateElementDefinition : Failed to create Configuration Element", ex, LogType.Application);
            }

            return configurationElement;
		}

        /// <summary>
		/// Extracts the UI definition XML file content into the configuration element definition using the ConfigXmlReader
		/// and the IConfigurationElement. This method iterates through each attributes and then gets the PropertyInfo object from
		/// the IConfigurationElement within the ConfigXMLFieldAttribute defined for the Property and then sets the property value.
		/// </summary>
		/// <param name="configXmlReader">ConfigXmlReader instance representing the UI XML file</param>
		/// <param name="configurationElement">IConfigurationElement instance</param>
		private void ExtractElementDefinition(ConfigXmlReader configXmlReader, IConfigurationElement configurationElement)
		{
            Guard.ArgumentNotNull(configXmlReader, "configXmlReader");
            Guard.ArgumentNotNull(configurationElement, "configurationElement");

            if (configXmlReader == null || configurationElement == null)
            {
                _Log.Error("SmartParserSection :: ExtractElementDefinition : Failed to extract element definition, Argument is null", LogType.Application);
                return;
            }

            ConfigurationElement configElement = configurationElement as ConfigurationElement;

            // The cache below is keyed by the runtime type, so two element classes sharing an
            // attribute name still map to their own PropertyInfo.
            Type type = configurationElement.GetType();

			if (type == null)
			{
				_Log.Error("SmartParserSection :: ExtractElementDefinition : Failed to retrieve the Type for configuration element " + configurationElement.Name, LogType.Application);
				return;
			}

            // Each XML attribute on the current element is mapped to the property whose
            // ConfigXMLFieldAttribute carries the same name; the match is case-sensitive and
            // attributes without a match are skipped.
            if (configXmlReader.MoveToFirstAttribute())
            {
                do
                {
                    if (!_TypePropertyDictionary.ContainsKey(type))
                    {
                        _TypePropertyDictionary[type] = new Dictionary<string, PropertyInfo>();
                    }

                    var propertyDictionary = _TypePropertyDictionary[type];

                    var attribName = configXmlReader.Name;

                    // Only hits are cached, so an attribute with no matching property repeats the
                    // reflection scan each time it is seen.
                    if (!propertyDictionary.ContainsKey(attribName))
                    {
                        foreach (PropertyInfo propertyInfo in type.GetProperties())
                        {
							if (propertyInfo == null)
							{
								_Log.Error("SmartParserSection :: ExtractElementDefinition : Failed to get properties for the Type " + type.ToString(), LogType.Application);
								continue;
							}

                            // Only the first ConfigXMLFieldAttribute on a property is compared;
                            // inherited attributes are not searched because the inherit flag is
                            // false.
                            ConfigXMLFieldAttribute[] configXMLFieldAttributes = propertyInfo.GetCustomAttributes(typeof(ConfigXMLFieldAttribute), false) as ConfigXMLFieldAttribute[];

                            if (configXMLFieldAttributes != null)
                            {
                                if (configXMLFieldAttributes.Length > 0)
                                {
                                    if (attribName == configXMLFieldAttributes[0].Name)
                                    {
                                        propertyDictionary[attribName] = propertyInfo;
                                        break;
                                    }
                                }
                            }
						}
                    }

                    if (!propertyDictionary.ContainsKey(attribName))
                    {
                        continue;
                    }

                    PropertyInfo property = propertyDictionary[attribName];

                    if (property == null)
                    {
                        _Log.Info("SmartParserSection :: ExtractElementDefinition : PropertyInfo is null for the property " + attribName, LogType.Application);
                        continue;
                    }

                    // Numeric values go through TryParse, so text that does not parse or is out of
                    // range sets the property to 0 instead of failing; for example "300" on a byte
                    // property gives 0.
                    if (property.PropertyType.Equals(typeof(byte)))
                    {
                        byte val = 0;
                        byte.TryParse(configXmlReader.Value, out val);
                        property.SetValue(configurationElement, val, null);
                    }
                    else if (property.PropertyType.Equals(typeof(sbyte)))
                    {
                        sbyte val = 0;
                        sbyte.TryParse(configXmlReader.Value, out val);
                        property.SetValue(configurationElement, val, null);
                    }
                    else if (property.PropertyType.Equals(typeof(short)))
                    {
                        short val = 0;
                        short.TryParse(configXmlReader.Value, out val);
                        property.SetValue(configurationElement, val, null);
                    }
                    else if (property.PropertyType.Equals(typeof(ushort)))
                    {
                        ushort val = 0;
                        ushort.TryParse(configXmlReader.Value, out val);
                        property.SetValue(configurationElement, val, null);
                    }
                    else if (property.PropertyType.Equals(typeof(int)))
                    {
                        int val = 0;
                        int.TryParse(configXmlReader.Value, out val);
                        property.SetValue(configurationElement, val, null);
                    }
                    else if (property.PropertyType.Equals(typeof(uint)))
                    {
                        uint val = 0;
                        uint.TryParse(configXmlReader.Value, out val);
                        property.SetValue(configurationElement, val, null);
                    }
                    else if (property.PropertyType.Equals(typeof(long)))
                    {
                        Int64 val = 0;
                        Int64.TryParse(configXmlReader.Value, out val);
                        property.SetValue(configurationElement, val, null);
                    }
                    else if (property.PropertyType.Equals(typeof(ulong)))
                    {
                        UInt64 val = 0;
                        UInt64.TryParse(configXmlReader.Value, out val);
                        property.SetValue(configurationElement, val, null);
                    }
                    else if (property.PropertyType.Equals(typeof(bool)))
                    {
                        // Unlike the numeric branches, Convert.ToBoolean accepts only "True" or
                        // "False" in any case and throws on other text such as "1" or "yes".
                        bool val = Convert.ToBoolean(configXmlReader.Value);
                        property.SetValue(configurationElement, val, null);
                    }
                    else if (property.PropertyType.Equals(typeof(float)))
                    {
                        // float.TryParse uses the current culture, so a decimal separator in the
                        // file must match it or the value becomes 0.
                        float val = 0;
                        float.TryParse(configXmlReader.Value, out val);
                        property.SetValue(configurationElement, val, null);
                    }
                    else
                    {
                        // Any type not listed above receives the raw attribute string, so such a
                        // property must be declared as string or SetValue throws.
                        property.SetValue(configurationElement, configXmlReader.Value, null);
                    }
                } 
                while (configXmlReader.MoveToNextAttribute());

                // The reader is moved back from the attributes to the element node so the caller's
                // next Read and Depth continue from the element.
                configXmlReader.MoveToElement();
            }
		}
        
        /// <summary>
		/// Adds the given configuration element to parent element based on the order
		/// </summary>
		/// <param name="parentConfigurationElement">parent configuration element to which the element has to be added</param>
		/// <param name="configurationElement">IConfigurationElement element instance</param>
		protected void AddElementToParent(IConfigurationElement parentConfigurationElement, IConfigurationElement configurationElement)
		{
            if (parentConfigurationElement == null || configurationElement == null)
            {
                _Log.Error("SmartParserSection :: AddElementToParent : Failed to add element to Parent, Argument is null", LogType.Application);
                return;
            }

			// The default index is the current child count, meaning append, and is used when the
			// InsertAfter or InsertBefore target cannot be located.
			int index = parentConfigurationElement.GetElementCount();

            // Placement priority is InsertAtBeginning, then InsertAtEnd, then InsertAfter, then
            // InsertBefore, then a plain add; only the first flag that applies is honoured.
            if (configurationElement.InsertAtBeginning)
            {
                parentConfigurationElement.InsertElement(0, configurationElement);
            }
            else if (configurationElement.InsertAtEnd)
            {
                parentConfigurationElement.InsertElement(parentConfigurationElement.GetElementCount(), configurationElement);
            }
            else if (!string.IsNullOrEmpty(configurationElement.InsertAfter) && parentConfigurationElement.ContainsElement(configurationElement.InsertAfter))
            {
                // add after order
                var elInsertAfter = parentConfigurationElement.GetElement(configurationElement.InsertAfter);

                if (elInsertAfter != null)
                {
                    int currentIndex = parentConfigurationElement.Children.IndexOf(elInsertAfter);

                    if (currentIndex >= 0)
                    {
                        // With children [A, B, C] and InsertAfter = "B", B is at index 1 and the
                        // new element goes to index 2, between B and C.
                        index = currentIndex + 1;
                    }
                }

                parentConfigurationElement.InsertElement(index, configurationElement);
            }
            else if (!string.IsNullOrEmpty(configurationElement.InsertBefore) && parentConfigurationElement.ContainsElement(configurationElement.InsertBefore))
            {
                // add before order
                var elInsertBefore = parentConfigurationElement.GetElement(configurationElement.InsertBefore);

                if (elInsertBefore != null)
                {
                    int currentIndex = parentConfigurationElement.Children.IndexOf(elInsertBefore);
                    // With children [A, B, C] and InsertBefore = "C", C is at index 2 and the new
                    // element goes to index 2, between B and C; when the target is first the index is 0.
                    index = (currentIndex > 0) ? currentIndex : 0;
                }

                parentConfigurationElement.InsertElement(index, configurationElement);
            }
            else
            {
                // normal add
                parentConfigurationElement.AddElement(configurationElement);
            }
		}

        /// <summary>
		/// Assigns the given element to the parent configuration element
		/// </summary>
		/// <param name="parent">parent configuration element to which the element is to be assigned</param>
		/// <param name="element">IConfigurationElement element instance</param>
		protected void AssignParent(IConfigurationElement parent, IConfigurationElement element)
		{
            if (parent == null || element == null)
            {
                _Log.Error("SmartParserSection :: AssignParent : Failed to assign element to Parent, Argument is null", LogType.Application);
                return;
            }

            // Parent links are reset through the whole subtree because the cloned subtree must
            // point at its new parents rather than those of the template.
            element.Parent = parent;

            if (element.Children.Count > 0)
            {
                foreach (IConfigurationElement child in element.Children)
                {
                    AssignParent(element, child);
                }
            }
		}

        /// <summary>
		/// From the template control definition, a new instance is created using deep copy 
		/// </summary>
		/// <param name="parent">parent configuration element to which the element is to be assigned</param>
		/// <param name="templateElement">configuration element instance containing the template definition</param>
		protected void InsertFromTemplate(IConfigurationElement parent, ConfigurationElement templateElement)
		{
            if (parent == null || templateElement == null)
            {
                _Log.Error("SmartParserSection :: AssignParent : Argument is null", LogType.Application);
                return;
            }

            // The template is deep-copied so every insert gets its own subtree and later
            // refinements of one insert do not alter the template or other inserts.
            var childElement = ObjectCopier.Clone<ConfigurationElement>(templateElement);

            // Parents are assigned before the element is placed, so the subtree is linked by the
            // time it joins the tree.
            AssignParent(parent, childElement);

            AddElementToParent(parent, childElement);
		}

        /// <summary>
		/// Parses the UI definition XML file using the ConfigXmlReader. This is the main method that does the syntactic preprocessing of the ui definition file. This will
		/// search for the typeof attribute and if available creates a IConfigurationElement instance and appended to the previous element as per the node indent level. This also
		/// supports inserting elements from the template section.
		/// </summary>
		/// <param name="rootConfigurationElement">root element which represents the UI device definition</param>
		/// <param name="configXmlReader">ConfigXmlReader instance representing the UI XML file</param>
		private void Parse(IConfigurationElement rootConfigurationElement, ConfigXmlReader configXmlReader)
		{
			Guard.ArgumentNotNull(rootConfigurationElement, "rootConfigurationElement");
			Guard.ArgumentNotNull(configXmlReader, "configXmlReader");
            IConfigurationElement currentConfigurationElement = rootConfigurationElement;
            IConfigurationElement newConfigurationElement = null;

            if (rootConfigurationElement == null || configXmlReader == null)
            {
                _Log.Error("SmartParserSection :: Parse : Failed to parse the Configuration Element, Argument is null", LogType.Application);
                return;
            }

            while (configXmlReader.Read())
			{
				if (configXmlReader.IsStartElement())
				{
					//If IsStartElement, then only we check for typeof attribute, else not.
					//get the typeof attribute
					string typeOf = configXmlReader.GetAttribute("typeof");
					string name = configXmlReader.GetAttribute("name");

                    var elementName = configXmlReader.Name;

					// A missing typeof on add, refine or remove is only logged; parsing goes on
					// and CreateElementDefinition then receives a null or empty name.
					if (((elementName == "add") || (elementName == "refine") || (elementName == "remove")) && (string.IsNullOrEmpty(typeOf)))
					{
						_Log.Error(string.Format("SmartParserSection :: Parse : Element {0}'s typeof attribute is missing {1}", name, string.Format("File : {0} Line {1}", configXmlReader.Filename, configXmlReader.LineNumber)), LogType.Application);
					}

                    // Before the first element has been created, new nodes attach to the root;
                    // after that the parent is found by walking up from the last created element.
                    if (newConfigurationElement != null)
                    {
                        // search for parent
                        currentConfigurationElement = newConfigurationElement;

                        // The walk climbs parent links until it reaches an element shallower than
                        // the node now being read, which becomes the parent; an element at the
                        // same depth is a sibling and is passed over.
                        for (; ((currentConfigurationElement != null) && (currentConfigurationElement.Depth >= configXmlReader.Depth)); currentConfigurationElement = currentConfigurationElement.Parent);

                        if (currentConfigurationElement == null)
                        {
                            _Log.Error("SmartParserSection :: Parse : Failed to Parse, Parent Configuration Element is null", LogType.Application);
                        }
                    }

                    switch (configXmlReader.Name)
                    {
                        //templates are inserted from the template section
                        case "insert":

                            // An insert is only honoured once at least one element has been
                            // created; templates are looked up by the insert element's name
                            // attribute.
                            var previousElement = newConfigurationElement as ConfigurationElement;

                            if (previousElement != null)
                            {
                                Section templateSection = _Configuration.GetSection("templateSection");

                                if (templateSection != null)
                                {
                                    var templateElement = templateSection.GetElement(name) as ConfigurationElement;

                                    if (templateElement != null)
                                    {
                                        InsertFromTemplate(currentConfigurationElement, templateElement);
                                    }
                                }
                            }

                            break;

                        case "add":

                            //create an element definition with the typeof attribute
                            newConfigurationElement = CreateElementDefinition(typeOf);

                            // An element that cannot be created is skipped; the parent search of the
                            // next node starts from its parent.
                            if (newConfigurationElement == null)
                            {
                                newConfigurationElement = currentConfigurationElement;
                                break;
                            }

                            // Parent and Depth are set before the attributes are read, and Depth
                            // is what the parent search above compares against later nodes.
                            newConfigurationElement.Parent = currentConfigurationElement;
                            newConfigurationElement.Depth = configXmlReader.Depth;

                            //step 3 : Extract the Xml content into the Configuration element
                            ExtractElementDefinition(configXmlReader, newConfigurationElement);

                            // A duplicate name is only logged at debug level; the new element is
                            // still added next to the existing one.
                            if (currentConfigurationElement.ContainsElement(newConfigurationElement.Name))
                            {
                                _Log.Debug(string.Format("SmartParserSection :: Parse : Element {0} is already part of configuration but added again in {1} at {2}", name, configXmlReader.Filename, configXmlReader.LineNumber), LogType.Application);
                            }

                            //step 4 : connect the obtained ConfigurationElement to the already parsed tree
                            AddElementToParent(currentConfigurationElement, newConfigurationElement);

                            //set the current configuration element as the newly defined configuration element
                            currentConfigurationElement = newConfigurationElement;

                            break;

                        case "refine":

                            // A refine updates an element already loaded, for example from an
                            // earlier layered file, by setting only the attributes given here and
                            // keeping the rest of its state.
                            if (currentConfigurationElement.ContainsElement(name))
                            {
                                //if refine element is already available then use that ConfigurationElement for further updation
                                newConfigurationElement = currentConfigurationElement.GetElement(name);

                                //If the element is already available, extracting the attributes is enough, no need to do AddElementToParent.
                                ExtractElementDefinition(configXmlReader, newConfigurationElement);

                                currentConfigurationElement = newConfigurationElement;
                            }
                            else
                            {
                                _Log.Debug(string.Format("SmartParserSection :: Parse : Element {0} is not defined before but refined in {1} at {2}", name, configXmlReader.Filename, configXmlReader.LineNumber), LogType.Application);

                                //create an element definition with the typeof attribute
                                newConfigurationElement = CreateElementDefinition(typeOf);

                                // An element that cannot be created is skipped; the parent search of the
                                // next node starts from its parent.
                                if (newConfigurationElement == null)
                                {
                                    newConfigurationElement = currentConfigurationElement;
                                    break;
                                }

                                newConfigurationElement.Parent = currentConfigurationElement;
                                newConfigurationElement.Depth = configXmlReader.Depth;

                                //step 3 : Extract the Xml content into the Configuration element
                                ExtractElementDefinition(configXmlReader, newConfigurationElement);

                                // A refine of an unknown element is appended directly and ignores
                                // the insert-order attributes used by add.
                                currentConfigurationElement.AddElement(newConfigurationElement);

                                currentConfigurationElement = newConfigurationElement;
                            }
                            break;

                        case "remove":

                            if (currentConfigurationElement.ContainsElement(name))
                            {
                                // Remove only looks among the children of the element found by the
                                // parent search, so the remove node must sit at the same depth as
                                // the element it removes.
                                currentConfigurationElement.RemoveElement(name);
                            }
                            else
                            {
                                _Log.Debug(string.Format("SmartParserSection :: Parse : Element {0} is not defined before but removed in {1} at {2}", name, configXmlReader.Filename, configXmlReader.LineNumber), LogType.Application);
                            }

                            break;

                        //other then "add", "refine", "remove" and "insert"
                        default:

                            //create an element definition with the element name
                            newConfigurationElement = CreateElementDefinition(configXmlReader.Name);

                            // An element that cannot be created is skipped; the parent search of the
                            // next node starts from its parent.
                            if (newConfigurationElement == null)
                            {
                                newConfigurationElement = currentConfigurationElement;
                                break;
                            }

                            newConfigurationElement.Parent = currentConfigurationElement;
                            newConfigurationElement.Depth = configXmlReader.Depth;

                            //step 3 : Extract the Xml content into the Configuration element
                            ExtractElementDefinition(configXmlReader, newConfigurationElement);

                            if (currentConfigurationElement.ContainsElement(newConfigurationElement.Name))
                            {
                                _Log.Debug(string.Format("SmartParserSection :: Parse : Element {0} is already part of configuration but added again in {1} at {2}", name, configXmlReader.Filename, configXmlReader.LineNumber), LogType.Application);
                            }

                            //step 4 : connect the obtained ConfigurationElement to the already parsed tree
                            AddElementToParent(currentConfigurationElement, newConfigurationElement);

                            //set the typeOf only for the widget element
                            var element = newConfigurationElement as ConfigurationElement;

                            // TypeOf is set after the attributes are extracted, so the tag name
                            // overrides any typeof attribute on these elements.
                            if (element != null)
                                element.TypeOf = configXmlReader.Name;

                            //set the current configuration element as the newly defined configuration element
                            currentConfigurationElement = newConfigurationElement;

                            break;
                    }
				}

			} // while loop
		}

        /// <summary>
		/// This method overrides the base class Section's method to do the actual parsing of the UI definition xml.
        /// If a section with this name is already defined in the configuration it is used, else this section is added to the configuration.
        /// The elements are then parsed, where each configuration element is named from the element name and its properties are initialized from the element attributes.
		/// </summary>
		/// <param name="configXmlReader">ConfigXmlReader</param>
		public override void Process(ConfigXmlReader configXmlReader)
		{
			Guard.ArgumentNotNull(configXmlReader, "configXmlReader");

            if (configXmlReader == null)
            {
                _Log.Error("SmartParserSection :: Process : Failed to Process the Element, Argument is null", LogType.Application);
                return;
            }

            Section configurationSection = null;

            //If there is a SmartParserSection defined in the configuration, then use that, else create a new one
            if (_Configuration.HasSection(Name))
            {
                configurationSection = _Configuration.GetSection(Name);
            }
            else
            {
                configurationSection = this;

                bool isAdded = _Configuration.AddSection(configurationSection);

                if (!isAdded)
                    _Log.Error(string.Format("SmartParserSection :: Process : Failed to add section {0} to configuration", configurationSection.Name), LogType.Application);
            }

            //step 1 : get the nodetype (like application, hardware, etc) and set the depth level
            Depth = configXmlReader.Depth;

            //step 2 : read the next node
            bool hasNextNode = configXmlReader.Read();

            if (!hasNextNode)
            {
                _Log.Error(string.Format("SmartParserSection :: Process : Failed to read the Configuration XML for the file {0}", configXmlReader.Filename), LogType.Application);
                return;
            }

            Parse(configurationSection, configXmlReader);
		}

        /// <summary>
        /// The dispose method for the SmartParserSection.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The caches are cleared so the cached PropertyInfo objects can be collected once
                // the section is disposed.
                if (_TypePropertyDictionary != null)
                {
                    foreach (var dictionary in _TypePropertyDictionary)
                    {
                        var propertyDictionary = dictionary.Value;

                        if (propertyDictionary != null)
                        {
                            foreach (var propertyEntry in propertyDictionary)
                            {
                                var property = propertyEntry.Value;

                                if (property != null)
                                {
                                    property = null;
                                }
                            }

                            //clear the property dictionary
                            propertyDictionary.Clear();
                            propertyDictionary = null;
                        }
                    }

                    //clear the type dictionary
                    _TypePropertyDictionary.Clear();
                    _TypePropertyDictionary = null;
                }
            }

            base.Dispose(disposing);
        }
	}
}
