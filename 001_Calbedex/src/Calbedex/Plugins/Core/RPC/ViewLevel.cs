namespace Calbedex.Plugins.Core.RPC
{
    public class ViewLevel
    {
        private string _name;
        private string _externalID;
        private double? _elevation;

        /// <summary>
        /// The default drawing that should be shown upon clicking the elevation
        /// </summary>
        private string _defaultDrawingName;

        /// <summary>
        /// ExternalId for the default drawing
        /// </summary>
        private string _defaultDrawingExternalID;

        /// <summary>
        /// The user his own type for creating property layout
        /// </summary>
        private LevelUserTypeEnum _userType;

        public string Name
        {
            set { this._name = value; }
            get { return this._name; }
        }

        public string ExternalID
        {
            set { this._externalID = value; }
            get { return this._externalID; }
        }

        /// <summary>
        /// Null means no elevation was given, which is not the same as an elevation of 0.
        /// </summary>
        public double? Elevation
        {
            set { this._elevation = value; }
            get { return this._elevation; }
        }

		/// <summary>
		/// Name and external ID of the default drawing are set separately, and nothing keeps them
		/// consistent.
		/// </summary>
		public string DefaultDrawingName
		{
			set { _defaultDrawingName = value; }
			get { return _defaultDrawingName; }
		}
		
		public string DefaultDrawingExternalID
		{
			set { _defaultDrawingExternalID = value; }
			get { return _defaultDrawingExternalID; }
		}
		
		/// <summary>
		/// Reads as the enum's zero value until set.
		/// </summary>
		public LevelUserTypeEnum UserType
		{
			set { _userType = value; }
			get { return _userType; }
		}
    }
}
