namespace Belvelio.SolviNix
{
    /// <summary>
    /// Holds the user id and login username.
    /// </summary>
    public class GeneralManager
    {
        /// <summary>
        /// <para>
        /// Inner user id.
        /// </para>
        /// </summary>
        private string _id = string.Empty;

        /// <summary>
        /// <para>
        /// Login username.
        /// </para>
        /// </summary>
        private string userName = string.Empty;

        /// <summary>
        /// Login user id.
        /// </summary>
        private long userId;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralManager"/> class.
        /// </summary>
        public GeneralManager()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralManager"/> class.
        /// </summary>
        /// <param name="Id">The user id.</param>
        public GeneralManager(string Id)
        {
            // Sets only the string id; UserName stays empty and UserId stays zero.
            this._id = Id;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralManager"/> class.
        /// </summary>
        /// <param name="Id">The user id.</param>
        /// <param name="userName">The login username.</param>
        public GeneralManager(string Id, string userName)
        {
            this._id = Id;
            this.userName = userName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralManager"/> class.
        /// </summary>
        /// <param name="Id">The user id.</param>
        public GeneralManager(long Id)
        {
            // The numeric id is stored apart from the string Id, which stays empty, as does
            // UserName.
            this.userId = Id;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public string Id
        {
            get
            {
                return this._id;
            }
        }

        /// <summary>
        /// Gets the username.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName;
            }
        }

        /// <summary>
        /// This is zero unless the long constructor was used, and it is independent of Id.
        /// </summary>
        public long UserId
        {
            get
            {
                return this.userId;
            }
        }
    }
}
