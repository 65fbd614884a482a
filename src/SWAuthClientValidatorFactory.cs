/*
 * Supplies serial-code validators: one cached SWAuthClientValidatorOne, or a new
 * SWAuthClientValidatorZero on each access.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    internal class SWAuthClientValidatorFactory
    {
        private static ISWAuthClientValidator _clientValidator;
        public static ISWAuthClientValidator DefaultValidator
        {
            // If the validator's constructor throws, the field stays null and the next access
            // tries again.
            get { return _clientValidator ?? (_clientValidator = new SWAuthClientValidatorOne()); }
        }

        public static ISWAuthClientValidator OriginValidator
        {
            get{return new SWAuthClientValidatorZero();}
        }
    }
}
