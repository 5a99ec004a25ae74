/*
 * Holds fixed user-facing error texts and numeric error codes as constants in one class, so every
 * caller shares the same wording. Many messages have a matching integer constant whose name adds
 * _Id, so a caller can report a code and a text together. Some codes have no text here, and some
 * texts have no code. Because they are const, their values are copied into each calling assembly
 * at compile time, so changing one means rebuilding its callers.
 */
namespace Common
{
    public class ErrorMessages
    {
        public const int EmptyParameter_Id = 12404;
        public const string EmptyParameter = "Some parameters are required and cannot be empty";
        /// <summary>
        /// The \r\n splits the message onto two lines; texts ending with the log file hint refer
        /// the user to the server log rather than carrying the details themselves.
        /// </summary>
        public const string ErrorAddingTaskToQueue = "An error occurred while adding the task to the queue.\r\nFor more  details please see the server Log file.";
        /// <summary>
        /// This code and the next have no matching message constant here, so any text shown with
        /// them comes from the caller.
        /// </summary>
        public const int ErrorAuthenticationFailed_Id = 12422;
        public const int ErrorDeleteDefaultConfiguration_Id = 12424;
        public const string ErrorDownloadingSourceCode = "An error occurred during downloading source code.\r\nFor more  details please see the server Log file.";
        public const string ErrorEngineNotReachable = "Engine not reachable";
        /// <summary>
        /// Format string for string.Format: {0} takes the project's line count and {1} the licensed
        /// limit, so 120000 and 100000 give "The project has 120000 Lines of Code, but the License
        /// permits only 100000 Lines of Code".
        /// </summary>
        public const string ErrorLOC = "The project has {0} Lines of Code, but the License permits only {1} Lines of Code";
        public const int ErrorNoLicenseForSourceCodeLanguage_Id = 12421;
        public const string ErrorNoLicenseForSourceCodeLanguage = "There is no License for a source code language you are trying to scan.";
        public const int ErrorNoLicensePermissions_Id = 12417;
        public const string ErrorNoLicensePermissions = "You cannot perform this operation due to license limitation";
        public const int ErrorNoPermissions_Id = 12401;
        public const string ErrorNoPermissions = "You have no permissions to perform this operation";
        public const string ErrorOnMemoryReservation = "Some errors have been occurred during the memory reservation on Engine";
        public const string ErrorParsingSourceCode = "An error occurred during parsing of the source code.\r\nFor more  details please see the server Log file.";
        public const string ErrorProcessingRequest = "An error occurred while processing the request.\r\nFor more  details please see the server Log file.";
        public const string ErrorQuering = "An error occurred during querying.\r\nFor more  details please see the server Log file.";
        /// <summary>
        /// {0} is the amount in megabytes; formatting with 512 yields "Cannot reserve 512 Mb memory
        /// for a current process.".
        /// </summary>
        public const string ErrorReservingMemory = "Cannot reserve {0} Mb memory for a current process.";
        public const string ErrorRpocessingEngineRequest = "An error occurred while processing the request.\r\nThe engine cannot process your request.";
        /// <summary>
        /// Takes the same placeholders as ErrorLOC, with the limit taken from the Saas package
        /// instead of the license.
        /// </summary>
        public const string ErrorSaasLOC = "The project has {0} Lines of Code, but the Saas Package permits only {1} Lines of Code";
        public const string ErrorSavingResults = "An error occurred while saving results.\r\nFor more  details please see the server Log file.";
        public const string ErrorTaskSubmission = "An error occurred during submition of the task.\r\nFor more  details please see the server Log file.";
        public const int ExpirationDateNotValid_Id = 12405;
        public const string ExpirationDateNotValid = "Expiration date is not valid";
        public const int LicenseLimitReached_Id = 12426;
        public const int ManagerServiceDown_Id = 12423;
        public const int NoLicenseFound_Id = 12425;
        /// <summary>
        /// Reads as a short token rather than a sentence.
        /// </summary>
        public const string Reconnect = "ReConnect";
        public const int SourceCodeHasNotChanged_Id = 12410;
        /// <summary>
        /// The text ends with a trailing space, which stays in any string built from it.
        /// </summary>
        public const string SourceCodeHasNotChanged = "Source code has not changed since last scan ";
        public const string SourceCodeIsUnaccessible = "Cannot access the Source code";
        public const int UserExists_Id = 12402;
        public const string UserExists = "User already exist";
        public const string UserNotExist = "User does not exist";

        /// <summary>
        /// Every member is a constant reached through the type name, so an instance carries no
        /// state.
        /// </summary>
        public ErrorMessages() { }
    }
}
