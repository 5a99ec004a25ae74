namespace CommonUtils
{
    /// <summary>
    /// Class holds details about a user
    /// </summary>
    public class UserData
    {
        #region Private Members

        /// <summary>
        /// Set once in the constructor and never changed, so an instance is read-only after
        /// construction.
        /// </summary>
        string uniqueName;

        string presentationName;

        long roleId;


        #endregion

        /// <summary>
        /// different constructor
        /// </summary>
        /// <param name="uniqueName">Unique name</param>
        /// <param name="presentationName">Name that will be presnted on screen</param>
        /// <param name="roleId">role of the user</param>
        public UserData(string uniqueName, string presentationName, long roleId)
        {
            // Values are stored as given; null names are not rejected here.
            this.uniqueName = uniqueName;
            this.roleId = roleId;
            this.presentationName = presentationName;
        }



        #region Public Properties

        /// <summary>
        /// Gets the users unique role id
        /// </summary>
        public long RoleId
        {
            get { return roleId; }
        }

        /// <summary>
        /// Gets the users unique name
        /// </summary>
        public string UniqueName
        {
            get 
            {
                return uniqueName;
            }
        }

        /// <summary>
        /// Name that will be presnted on screen
        /// </summary>
        public string PresentationName
        {
            get { return presentationName; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Presnet the object as a string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // List controls that display this object show the presentation name, not the unique
            // name.
            return PresentationName;
        }
        #endregion
    }
}
