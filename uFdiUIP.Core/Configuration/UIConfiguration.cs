using uFdiUIP.Core.Common;
using uFdiUIP.Core.Util;
using uFdiUIP.Core.Log;

namespace uFdiUIP.Core.Configuration 
{
	/// <summary>
	/// A subclass of Configuration.  Adds functionality to GetWidgetDefinition()
	/// </summary>
	public class UIConfiguration : Configuration
	{
        //the section names
        private const string WIDGET_SECTION = "widgetSection";
        /// <summary>
        /// The section names must match those used in the UI definition files; lookups return null
        /// when a name is absent.
        /// </summary>
        private const string NAVIGATION_SECTION = "navigationSection";

		/// <summary>
		/// Constructor
		/// </summary>
		public UIConfiguration(ITypeLoader typeLoader, ILogger logger) : base(typeLoader, logger)
		{
		}

		/// <summary>
		/// Gets the widget ui definition from the section defined in the configuration file
		/// </summary>
		/// <param name="name">name of the widget in the configuration file</param>
		/// <returns>ControlDefinition object</returns>
		public ControlDefinition GetWidgetDefinition(string name)
		{
			// Every failure path logs and returns null instead of throwing, so callers must check
			// the result.
			ControlDefinition controlDefinition = null;

			if (string.IsNullOrEmpty(name))
			{
				_Log.Error("DeviceConfiguration::GetWidgetDefinition: GetWidget Definition is failed. Widget name is Empty or Null", LogType.Application);
				return controlDefinition;
			}

			Section widgetSection = this.GetSection(WIDGET_SECTION);

			if (widgetSection == null)
			{
				_Log.Error(string.Format("DeviceConfiguration::GetWidgetDefinition: GetWidget Definition is failed. Unable to find the section {0} in UI Configuration File", WIDGET_SECTION), LogType.Application);
				return controlDefinition;
			}

			controlDefinition = widgetSection.GetElement(name) as ControlDefinition;

			if (controlDefinition == null)
			{
				_Log.Error(string.Format("DeviceConfiguration::GetWidgetDefinition: GetWidget Definition is failed. Unable to find the widget {0} in UI Configuration File", name), LogType.Application);
			}

			return controlDefinition;
		}

		/// <summary>
		/// Gets the menu group definition from the navigation section defined in the configuration file
		/// </summary>
		/// <param name="name">name of the menu group in the configuration file</param>
		/// <returns>MenuGroupDefinition object</returns>
		public MenuGroupDefinition GetMenuGroupDefinition(string name = "MainMenuGroup")
		{
            MenuGroupDefinition menuGroupDefinition = null;

			Section navigationSection = this.GetSection(NAVIGATION_SECTION);

			if (navigationSection == null)
			{
				_Log.Error(string.Format("DeviceConfiguration::GetMenuGroupDefinition: Get MenuGroupDefinition Definition is failed. Unable to find the section {0} in the UI Configuration File", NAVIGATION_SECTION), LogType.Application);
				return menuGroupDefinition;
			}

            // An element that exists but is not a MenuGroupDefinition also gives null, and the
            // same log message is written.
            menuGroupDefinition = navigationSection.GetElement(name) as MenuGroupDefinition;

            if (menuGroupDefinition == null)
			{
				_Log.Error(string.Format("DeviceConfiguration::GetMenuGroupDefinition: Get MenuGroupDefinition Definition is failed. Unable to find the menu group {0} in UI Configuration File", name), LogType.Application);
			}

            return menuGroupDefinition;
		}
	}
}
