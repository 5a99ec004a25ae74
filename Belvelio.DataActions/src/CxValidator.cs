using System;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Validation;


using Belvelio.SolviNix;

using System.Runtime.CompilerServices;


namespace Belvelio.DataActions
{
    /// <summary>
    /// This class defines CxValidator
    /// </summary>
    public static class CxValidator
    {

        /// <summary>
        /// Validates the message against its validation attirbutes.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the method.
        /// </typeparam>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// Returns true if the given message is valid.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ValidateMessage<T>(Object message, out String validateErrorMsg)
        {
            //---- default values ----
            validateErrorMsg = "";
            // Any exception, including failure to create a validator for T, gives false with an
            // empty error message.
            bool result = false;

            try
            {
                CxLogger.LogDebugMessage("EngineFacade.ValidateMessage", message);

                //---- validate data before actions ----
                Validator<T> validator = ValidationFactory.CreateValidator<T>();

                // Validate request message
                ValidationResults validationResult = validator.Validate(message);

                // see if the request message is valid
                if (validationResult.IsValid)
                {
                    //---- is valid data ----
                    result = true;
                }
                else
                {
                    //---- is not valid data ----
                    // build summarized error message
                    foreach (ValidationResult validationError in validationResult)
                    {
                        // Each failure adds one line naming the key and target, so the message
                        // holds as many lines as there are failed rules.
                        validateErrorMsg += "The parameter '" + validationError.Key + "' of '" + validationError.Target + "' is not valid. " + validationError.Message + "\r\n";
                    }

                    result = false;
                }
            }
            catch (Exception e)
            {
                result = false;
                CxLogger.LogError(e);
            }
            finally
            {
                CxLogger.LogDebugMessage("EngineFacade.ValidateMessage", result);
            }

            return result;
        }
    }
}
