/*
 * Holds one picked user's name, UPN and whether it came from the application list.
 */
namespace ActiveDirecoryObjectPicker
{
    public class AdUser
    {
        public AdUser()
        {
            IsAppUser = false;
        }

        public string Name { get; set; }
        public string UPN { get; set; }
        public bool IsAppUser { get; set; }
    }
}
