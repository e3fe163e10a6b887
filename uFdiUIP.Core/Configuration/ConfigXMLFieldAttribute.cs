namespace uFdiUIP.Core.Configuration
{
	using System;
	/// <summary>
	/// Custom attribute to support property based refinement
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Property)]
	public class ConfigXMLFieldAttribute : System.Attribute
	{
		#region private variables
		private string _Name;
		#endregion

		#region properties
		/// <summary>
		/// Name Attribute
		/// </summary>
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		#endregion

		#region constructors

		/// <summary>
		/// ConfigXMLFieldAttribute constructor
		/// </summary>
		public ConfigXMLFieldAttribute(string name)
		{
			_Name = name;
		}
		#endregion
	}
}
