/*
 * Fills bracketed placeholder tokens in a template string with values read by reflection from a
 * LeadResponse object. replacePlaceholderWithValue walks the lead's public properties and skips
 * null values. It converts each remaining value to text and replaces the token named by
 * getPlaceHolderFromProperty, plus extra alias tokens for a handful of contact properties, then
 * replaces [CurrentDate]. Substitution runs only when the instance was built with a non-empty
 * EmailAddress; otherwise the template comes back untouched. Any exception is logged and rethrown
 * to the caller.
 */
using BusinessObjects;
using System;
using System.Reflection;

namespace WinCustomHelper
{
    /// <summary>
    /// The only state is the address passed at construction, so one instance can be reused for many
    /// templates and leads. Each call builds its result in a local string variable.
    /// </summary>
    public class PlaceholderHelper
    {
        #region objects
        /// <summary>
        /// Read only in replacePlaceholderWithValue, where a null or empty value turns the method
        /// into a pass-through. The address itself is never inserted into the output.
        /// </summary>
        private string EmailAddress { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// No validation here: a null or empty address is accepted and only takes effect later, by
        /// disabling all substitution.
        /// </summary>
        public PlaceholderHelper(string EmailAddress)
        {
            this.EmailAddress = EmailAddress;
        }
        #endregion

        #region Public method
        /// <summary>
        /// Returns the template with tokens replaced. A token stays in the text verbatim when its
        /// property is null or no property produces it. Example: with cityField = "Paris", "Hi from
        /// [ContactCity]" becomes "Hi from Paris", and [Leaddb.City] would get the same value.
        /// </summary>
        public string replacePlaceholderWithValue(LeadResponse lead, string templateMessageField)
        {
            try
            {

                // Gate: a null or empty address skips every replacement, including [CurrentDate],
                // and falls through to return the original argument.
                if (!String.IsNullOrEmpty(EmailAddress))
                {
                    // If templateMessageField is null, the first Replace call throws
                    // NullReferenceException, which the catch block logs and rethrows. This
                    // happens even with a null lead, because of the date step below.
                    string templateMessage = templateMessageField;
                    // A null lead skips the property pass, but the date token is still replaced.
                    if (lead != null)
                    {
                        // GetProperties returns public properties in no guaranteed order. Each
                        // Replace works on text that has already been substituted, so a lead value
                        // that itself contains a bracketed token can be rewritten by a later
                        // property, depending on this order.
                        foreach (PropertyInfo prop in lead.GetType().GetProperties())
                        {
                            // Reads through the property getter. A null result leaves that
                            // property's tokens in place rather than replacing them with an empty
                            // string.
                            object leadpropval = prop.GetValue(lead);
                            if (leadpropval != null)
                            {
                                // Convert.ToString formats IConvertible values such as numbers and
                                // dates with the current culture. The same lead can therefore
                                // render differently on machines with different regional settings.
                                string value = Convert.ToString(leadpropval);
                                // Primary token: the mapped name from getPlaceHolderFromProperty,
                                // or the raw property name when no mapping exists, so
                                // contactIDField fills [contactIDField]. String.Replace matches
                                // ordinally and case-sensitively, and replaces every occurrence.
                                templateMessage = templateMessage.Replace("[" + getPlaceHolderFromProperty(prop.Name) + "]", value);
                                // Secondary aliases fill extra tokens with the same value.
                                // Example: countryField fills [ContactCountryCode] above, then
                                // [ContactCountryName] and [Leaddb.Country] here, all with one
                                // string.
                                switch (prop.Name)
                                {
                                    case "countryField":
                                        templateMessage = templateMessage.Replace("[ContactCountryName]", value);
                                        templateMessage = templateMessage.Replace("[Leaddb.Country]", value);
                                        break;
                                    // Each case here pairs with a mapping in
                                    // getPlaceHolderFromProperty and matches on the exact property
                                    // name. If a property on LeadResponse is renamed, both
                                    // switches stop matching it, and its tokens are left in the
                                    // text.
                                    case "cell_PhoneField":
                                        templateMessage = templateMessage.Replace("[Leaddb.MOBILE_PHONE]", value);
                                        break;
                                    case "firstNameField":
                                        templateMessage = templateMessage.Replace("[Leaddb.CONTACT_FIRST_NAME]", value);
                                        break;
                                    case "salutationField":
                                        templateMessage = templateMessage.Replace("[Leaddb.CONTACT_PREFIX]", value);
                                        break;
                                    case "lastNameField":
                                        templateMessage = templateMessage.Replace("[Leaddb.CONTACT_LAST_NAME]", value);
                                        break;
                                    case "address2Field":
                                        templateMessage = templateMessage.Replace("[Leaddb.Address2]", value);
                                        break;
                                    case "address3Field":
                                        templateMessage = templateMessage.Replace("[Leaddb.Address3]", value);
                                        break;
                                    case "cityField":
                                        templateMessage = templateMessage.Replace("[Leaddb.City]", value);
                                        break;
                                    case "titleField":
                                        templateMessage = templateMessage.Replace("[Leaddb.TITLE1]", value);
                                        break;
                                    case "stateField":
                                        templateMessage = templateMessage.Replace("[Leaddb.State]", value);
                                        break;
                                    case "zipField":
                                        templateMessage = templateMessage.Replace("[Leaddb.Zip]", value);
                                        break;
                                }
                            }
                        }
                    }
                    // Runs after the lead pass whether or not a lead was given. In a custom format
                    // the slash stands for the current culture's date separator, so the output
                    // keeps month-day-year order but not necessarily slashes.
                    templateMessage = templateMessage.Replace("[CurrentDate]", DateTime.Today.ToString("MM/dd/yyyy"));
                    return templateMessage;
                }
                // Reached only when EmailAddress is null or empty; returns the exact argument,
                // including null.
                return templateMessageField;
            }
            catch (Exception ex)
            {
                // Logs with the runtime type name and the exception, then rethrows. The caller
                // always receives the exception, so no partial result is ever returned.
                Logger lobj_Logger = new Logger(this.GetType().ToString(), ex);
                lobj_Logger.Error("replacePlaceholderWithValue - Error: " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Maps a LeadResponse property name to the text placed inside square brackets. Cases that
        /// only break keep the default, so they behave exactly like names not listed at all: the
        /// property name itself becomes the token.
        /// </summary>
        private string getPlaceHolderFromProperty(string propertyName)
        {
            var placeholder = propertyName; /// Default
            switch (propertyName)
            {
                case "companyField":
                    placeholder = "Company";
                    break;
                case "assignToRepByEmailField":
                    break;
                case "call_Back_Date_IndField":
                    break;
                case "mkt_Program_IDField":
                    placeholder = "Campaign";
                    break;
                case "contactIDField":
                    break;
                case "salutationField":
                    placeholder = "ContactPrefix";
                    break;
                case "firstNameField":
                    placeholder = "ContactFirstName";
                    break;
                case "contactMethodField":
                    break;
                case "lastNameField":
                    placeholder = "ContactLastName";
                    break;
                case "addressField":
                    placeholder = "ContactAddress1";
                    break;
                case "address2Field":
                    placeholder = "ContactAddress2";
                    break;
                case "address3Field":
                    placeholder = "ContactAddress3";
                    break;
                case "cityField":
                    placeholder = "ContactCity";
                    break;
                case "titleField":
                    placeholder = "ContactTitle";
                    break;
                case "stateField":
                    placeholder = "ContactState";
                    break;
                case "zipField":
                    placeholder = "ContactZip";
                    break;
                case "countryField":
                    placeholder = "ContactCountryCode";
                    break;
                case "cell_PhoneField":
                    placeholder = "ContactMobile";
                    break;
                case "altPhoneField":
                    placeholder = "ContactAltPhone";
                    break;
                case "phoneField":
                    placeholder = "ContactPhone";
                    break;
                case "emailField":
                    placeholder = "ContactEmail";
                    break;
                case "phone_ExtensionField":
                    break;
                case "faxField":
                    placeholder = "ContactFax";
                    break;
                case "websiteField":
                    placeholder = "CompanyURL";
                    break;
                // The special-interest fields have no mapping, so a template must use raw names
                // such as [specialInterest1Field] to reach them.
                case "specialInterest1Field":
                    break;
                case "specialInterest2Field":
                    break;
                case "specialInterest3Field":
                    break;
                case "specialInterest4Field":
                    break;
                case "specialInterest5Field":
                    break;
                case "specialInterest6Field":
                    break;
                case "specialInterest7Field":
                    break;
                case "specialInterest8Field":
                    break;
                case "specialInterest9Field":
                    break;
                case "specialInterest10Field":
                    break;
                case "specialInterest11Field":
                    break;
                case "specialInterest12Field":
                    break;
                case "specialInterest13Field":
                    break;
                case "specialInterest14Field":
                    break;
                case "specialInterest15Field":
                    break;
                case "specialInterest16Field":
                    break;
                case "specialInterest17Field":
                    break;
                case "specialInterest18Field":
                    break;
                case "partnerRepIDField":
                    break;
                case "contactedField":
                    placeholder = "ContactDate";
                    break;
                case "liveStatusField":
                    break;
                case "enteredField":
                    placeholder = "EnteredDate";
                    break;
                case "closeDateField":
                    break;
                case "editedField":
                    break;
                case "dateFormatField":
                    break;
                case "highlightCommentsField":
                    break;
                case "pROBLTYField":
                    placeholder = "Probability";
                    break;
                case "sIC_CODEField":
                    break;
                case "forecastDateField":
                    placeholder = "ForecastDate";
                    break;
                case "gradeField":
                    placeholder = "InitialStatus";
                    break;
                // The user_Field_N numbers do not line up with the placeholder names. For example,
                // user_Field_4Field maps to Employees and user_Field_14Field to UserField4, so
                // read this table rather than inferring from the digits.
                case "user_Field_4Field":
                    placeholder = "Employees";
                    break;
                case "lead_StatusField":
                    placeholder = "LeadStatus";
                    break;
                case "lead_SourceField":
                    placeholder = "LeadSource";
                    break;
                case "user_Field_6Field":
                    placeholder = "LeadValue";
                    break;
                case "user_Field_7Field":
                    placeholder = "InstalledBase";
                    break;
                case "eE_REPField":
                    break;
                case "repFirstNameField":
                    placeholder = "PartnerRepFirstName";
                    break;
                case "repLastNameField":
                    placeholder = "PartnerRepLastName";
                    break;
                case "repE_MailField":
                    placeholder = "PartnerRepEmail";
                    break;
                // sHIPField supplies [CloseDate], while closeDateField has no mapping. A
                // closeDateField value therefore only reaches [closeDateField].
                case "sHIPField":
                    placeholder = "CloseDate";
                    break;
                case "source_TypeField":
                    placeholder = "MarketingMix";
                    break;
                case "user_Field_1Field":
                    placeholder = "UserField1";
                    break;
                case "user_Field_2Field":
                    placeholder = "UserField2";
                    break;
                case "user_Field_3Field":
                    placeholder = "UserField3";
                    break;
                case "user_Field_5Field":
                    placeholder = "CompanyRevenue";
                    break;
                case "mFGPARTNRField":
                    break;
                case "user_Field_8Field":
                    break;
                case "salesStageField":
                    placeholder = "SalesStage";
                    break;
                case "indAssignCommentField":
                    break;
                case "telemarketerField":
                    break;
                case "generalCommentsField":
                    break;
                case "assignCommentField":
                    break;
                case "domainNameField":
                    break;
                case "followUp_TypeField":
                    break;
                case "salesReprFirstNameField":
                    placeholder = "AcctMgrFirstName";
                    break;
                case "salesRepLastNameField":
                    placeholder = "AcctMgrLastName";
                    break;
                case "salesRepE_MailField":
                    placeholder = "AcctMgrEmail";
                    break;
                case "salesRepCommentsField":
                    break;
                case "lastUpdatedField":
                    break;
                case "recordIDField":
                    placeholder = "RECDNO";
                    break;
                case "user_Field_23Field":
                    placeholder = "UniqueID";
                    break;
                case "user_Field_26Field":
                    placeholder = "UltimateDuns";
                    break;
                case "user_Field_24Field":
                    break;
                case "user_Field_25Field":
                    break;
                case "user_Field_27Field":
                    placeholder = "SiteDuns";
                    break;
                case "user_Field_28Field":
                    break;
                case "user_Field_43Field":
                    placeholder = "UserField9";
                    break;
                case "user_Field_44Field":
                    placeholder = "UserField10";
                    break;
                case "user_Field_45Field":
                    placeholder = "UserField11";
                    break;
                case "user_Field_46Field":
                    placeholder = "UserField12";
                    break;
                case "user_Field_47Field":
                    break;
                case "user_Field_14Field":
                    placeholder = "UserField4";
                    break;
                case "user_Field_15Field":
                    placeholder = "UserField5";
                    break;
                case "user_Field_16Field":
                    placeholder = "UserField6";
                    break;
                case "user_Field_17Field":
                    placeholder = "UserField13";
                    break;
                case "user_Field_18Field":
                    placeholder = "UserField14";
                    break;
                case "user_Field_19Field":
                    placeholder = "UserField15";
                    break;
                case "user_Field_20Field":
                    placeholder = "UserField16";
                    break;
                case "user_Field_21Field":
                    placeholder = "UserField17";
                    break;
                case "user_Field_22Field":
                    placeholder = "UserField18";
                    break;
                case "user_Field_41Field":
                    placeholder = "UserField7";
                    break;
                case "user_Field_42Field":
                    placeholder = "UserField8";
                    break;
                // Covers any property not named in this switch; the default assignment above
                // already holds the input name.
                default:
                    break;
            }

            // Property names from reflection are never null, so this is either the mapped text or
            // the unchanged property name.
            return placeholder;
        }
        #endregion
    }
}
