/*
 * Holds plain data classes for leads, contacts, callbacks, email, logon and session state, with
 * auto-properties and almost no behavior. The only logic is in constructors and initializers:
 * CustomFieldList sets its key and value to empty strings, and ValidationResponse starts as a
 * failure with an empty message. Much of the same lead data appears in three shapes: Lead,
 * LeadResponse with camelCase names ending in "Field", and LeadDataModel with Pascal and
 * underscore names. No code here converts between them, so callers must pair properties by name
 * and handle the places where their numeric types differ. LeadInfo holds a Windows Forms
 * RadioButton, which is why System.Windows.Forms is imported.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BusinessObjects
{
    /// <summary>
    /// A scheduled callback for a record. The start, end and last-updated times are strings, so
    /// nothing here checks or parses their format.
    /// </summary>
    public class Callbacks
    {
        public int recordIDField { get; set; }
        /// <summary>
        /// Both the record ID and the contact-style rECDNO number are kept, so a callback can be
        /// matched to a record through either value.
        /// </summary>
        public int rECDNOField { get; set; }
        public int callBackIDField { get; set; }
        public string firstNameField { get; set; }
        public string lastNameField { get; set; }
        public string callBackStartDateField { get; set; }
        public string callBackEndDateField { get; set; }
        public string eventNameField { get; set; }
        public string eventTypeField { get; set; }
        public string eventLocationField { get; set; }
        public string eventDescriptionField { get; set; }
        public string assigneeFirstNameField { get; set; }
        public string assigneeLastNameField { get; set; }
        /// <summary>
        /// An int rather than a bool, so values other than 0 and 1 are accepted and stored
        /// unchanged.
        /// </summary>
        public int isAllDayField { get; set; }
        public string companyNameField { get; set; }
        public string lastUpdatedField { get; set; }
    }

    /// <summary>
    /// Pairs a workgroup ID with its name, so it can serve as an item in a company selection list.
    /// </summary>
    public class Company
    {
        public int workgroupIDField { get; set; }
        public string workgroupNameField { get; set; }
    }

    /// <summary>
    /// Pairs a database ID with its name; LocalStorage keeps the same two values as DatabaseId and
    /// DatabaseName.
    /// </summary>
    public class Database
    {
        public int databaseIDField { get; set; }
        public string databaseNameField { get; set; }
    }

    /// <summary>
    /// One email linked to a record and a contact. Addresses, CC and BCC are single strings, so any
    /// separator between several addresses is left to the code that fills them.
    /// </summary>
    public class EmailHistory
    {
        public int emailIDField { get; set; }
        public int rECDNOField { get; set; }
        public int contactIDField { get; set; }
        /// <summary>
        /// The send date is a string, not a DateTime, so sorting by this property sorts text rather
        /// than time.
        /// </summary>
        public string dateSentField { get; set; }
        public string toAddressField { get; set; }
        public string fromAddressField { get; set; }
        public string subjectField { get; set; }
        public string messageField { get; set; }
        public string ccField { get; set; }
        public string bCCField { get; set; }
        public string externalEmailIdField { get; set; }
        public string externalEmailTypeField { get; set; }
        /// <summary>
        /// The one true bool in this file; flags in the other classes use int or string.
        /// </summary>
        public bool isSentField { get; set; }
    }

    /// <summary>
    /// An email template: name, subject, description, format and body, each as free text.
    /// </summary>
    public class EmailTemplates
    {
        public int templateIDField { get; set; }
        public string templateNameField { get; set; }
        public string templateSubjectField { get; set; }
        public string templateDescField { get; set; }
        /// <summary>
        /// The format is only a string, and nothing here checks that the message body matches it.
        /// </summary>
        public string templateFormatField { get; set; }
        public string templateMessageField { get; set; }
    }

    /// <summary>
    /// A lead to be created or sent, carrying its own company_id and api_key next to the lead data.
    /// It has fewer fields than LeadResponse and LeadDataModel, and it leaves out AltPhone, EE_REP
    /// and several user fields.
    /// </summary>
    public class Lead
    {
        /// <summary>
        /// The company ID is a string here, while LoginRequest and LocalStorage hold CompanyId as
        /// an int, so moving the value across needs a conversion.
        /// </summary>
        public string company_id { get; set; }
        public string api_key { get; set; }
        public int RecordID { get; set; }
        public string Company { get; set; }
        public string Salutation { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Phone_Extension { get; set; }
        public string Fax { get; set; }
        public string Cell_Phone { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string Mkt_Program_ID { get; set; }
        public string Lead_Source { get; set; }
        /// <summary>
        /// User_Field_4 and User_Field_6 are int in all three lead shapes, so they copy across
        /// without a conversion.
        /// </summary>
        public int User_Field_4 { get; set; }
        public int User_Field_6 { get; set; }
        public string User_Field_7 { get; set; }
        public string User_Field_8 { get; set; }
        public string User_Field_23 { get; set; }
        public string User_Field_24 { get; set; }
        public string User_Field_25 { get; set; }
        public string User_Field_26 { get; set; }
        public string User_Field_27 { get; set; }
        public string User_Field_28 { get; set; }
        public string AssignToRepByEmail { get; set; }
        public string Grade { get; set; }
        public string Lead_Status { get; set; }
        public int Source_Type { get; set; }
        public int SIC_CODE { get; set; }
        /// <summary>
        /// A double here and in LeadResponse but a float in LeadDataModel. Copying it into
        /// LeadDataModel needs an explicit cast and loses precision; for example 0.123456789
        /// becomes about 0.1234568.
        /// </summary>
        public double PROBLTY { get; set; }
        public string Telemarketer { get; set; }
        public string HighlightComments { get; set; }
        public string GeneralComments { get; set; }
        public string SalesRepComments { get; set; }
        public string AssignComment { get; set; }
        public string FollowUp_Type { get; set; }
        public string SalesStage { get; set; }
        /// <summary>
        /// Dates in this class are strings. DateFormat is stored next to CloseDate and
        /// ForecastDate, so whoever reads those dates must parse them using that format, since
        /// nothing here does it.
        /// </summary>
        public string DateFormat { get; set; }
        public string CloseDate { get; set; }
        public string ForecastDate { get; set; }
        public string SHIP { get; set; }
        public string SpecialInterest1 { get; set; }
        public string SpecialInterest2 { get; set; }
        public string SpecialInterest3 { get; set; }
        public string SpecialInterest4 { get; set; }
        public string SpecialInterest5 { get; set; }
        public string SpecialInterest6 { get; set; }
        public string SpecialInterest7 { get; set; }
        public string SpecialInterest8 { get; set; }
        public string SpecialInterest9 { get; set; }
        public string SpecialInterest10 { get; set; }
        public string SpecialInterest11 { get; set; }
        public string SpecialInterest12 { get; set; }
        public string SpecialInterest13 { get; set; }
        public string SpecialInterest14 { get; set; }
        public string SpecialInterest15 { get; set; }
        public string SpecialInterest16 { get; set; }
        public string SpecialInterest17 { get; set; }
        public string SpecialInterest18 { get; set; }
        public string Entered { get; set; }
        public string Edited { get; set; }
        public int LiveStatus { get; set; }
        public int Call_Back_Date_Ind { get; set; }
        public int indAssignComment { get; set; }
        public string ContactMethod { get; set; }
        public string DomainName { get; set; }
        public int ContactID { get; set; }
    }

    /// <summary>
    /// A nurture track assigned to a lead: its ID, name, status and two dates, all held as text
    /// apart from the ID.
    /// </summary>
    public class LeadNurturing
    {
        public int trackIDField { get; set; }
        public string trackNameField { get; set; }
        public string trackStatusField { get; set; }
        public string dateAssignedField { get; set; }
        public string startDateField { get; set; }
    }

    /// <summary>
    /// The full lead record, with camelCase names ending in "Field". It has the same fields as
    /// LeadDataModel, except that LeadDataModel adds Sales_Unit, EE_REP_ID, ContactNote and
    /// CustomFieldList.
    /// </summary>
    public class LeadResponse
    {
        public int recordIDField { get; set; }
        public int contactIDField { get; set; }
        public string companyField { get; set; }
        public string salutationField { get; set; }
        public string firstNameField { get; set; }
        public string lastNameField { get; set; }
        public string titleField { get; set; }
        public string addressField { get; set; }
        public string address2Field { get; set; }
        public string address3Field { get; set; }
        public string cityField { get; set; }
        public string stateField { get; set; }
        public string zipField { get; set; }
        public string countryField { get; set; }
        public string phoneField { get; set; }
        /// <summary>
        /// AltPhone appears here and in LeadDataModel but not in Lead, so it is lost if a lead is
        /// copied into Lead.
        /// </summary>
        public string altPhoneField { get; set; }
        public string phone_ExtensionField { get; set; }
        public string faxField { get; set; }
        public string cell_PhoneField { get; set; }
        public string emailField { get; set; }
        public string websiteField { get; set; }
        public string mkt_Program_IDField { get; set; }
        public int eE_REPField { get; set; }
        public string lead_SourceField { get; set; }
        public string user_Field_1Field { get; set; }
        public string user_Field_2Field { get; set; }
        public string user_Field_3Field { get; set; }
        public int user_Field_4Field { get; set; }
        /// <summary>
        /// user_Field_5Field is an int here but a double in LeadDataModel. The int-to-double copy
        /// is implicit, but copying back needs a cast that drops any fraction; for example 2.7
        /// becomes 2.
        /// </summary>
        public int user_Field_5Field { get; set; }
        public int user_Field_6Field { get; set; }
        public string user_Field_7Field { get; set; }
        public string user_Field_8Field { get; set; }
        public string user_Field_14Field { get; set; }
        public string user_Field_15Field { get; set; }
        public string user_Field_16Field { get; set; }
        public string user_Field_17Field { get; set; }
        public string user_Field_18Field { get; set; }
        public string user_Field_19Field { get; set; }
        public string user_Field_20Field { get; set; }
        public string user_Field_21Field { get; set; }
        public string user_Field_22Field { get; set; }
        public string user_Field_23Field { get; set; }
        public string user_Field_24Field { get; set; }
        public string user_Field_25Field { get; set; }
        public string user_Field_26Field { get; set; }
        public string user_Field_27Field { get; set; }
        public string user_Field_28Field { get; set; }
        public string user_Field_41Field { get; set; }
        public string user_Field_42Field { get; set; }
        public string user_Field_43Field { get; set; }
        public string user_Field_44Field { get; set; }
        public string user_Field_45Field { get; set; }
        public string user_Field_46Field { get; set; }
        public string user_Field_47Field { get; set; }
        public string assignToRepByEmailField { get; set; }
        public string mFGPARTNRField { get; set; }
        public string partnerRepIDField { get; set; }
        public string gradeField { get; set; }
        public string lead_StatusField { get; set; }
        public int source_TypeField { get; set; }
        public int sIC_CODEField { get; set; }
        /// <summary>
        /// The same value as PROBLTY in the other lead shapes; see the note on Lead.PROBLTY about
        /// the float in LeadDataModel.
        /// </summary>
        public double pROBLTYField { get; set; }
        public string telemarketerField { get; set; }
        public string highlightCommentsField { get; set; }
        public string generalCommentsField { get; set; }
        public string salesRepCommentsField { get; set; }
        public string assignCommentField { get; set; }
        public string followUp_TypeField { get; set; }
        public string salesStageField { get; set; }
        public string dateFormatField { get; set; }
        public string closeDateField { get; set; }
        public string forecastDateField { get; set; }
        public string sHIPField { get; set; }
        public string specialInterest1Field { get; set; }
        public string specialInterest2Field { get; set; }
        public string specialInterest3Field { get; set; }
        public string specialInterest4Field { get; set; }
        public string specialInterest5Field { get; set; }
        public string specialInterest6Field { get; set; }
        public string specialInterest7Field { get; set; }
        public string specialInterest8Field { get; set; }
        public string specialInterest9Field { get; set; }
        public string specialInterest10Field { get; set; }
        public string specialInterest11Field { get; set; }
        public string specialInterest12Field { get; set; }
        public string specialInterest13Field { get; set; }
        public string specialInterest14Field { get; set; }
        public string specialInterest15Field { get; set; }
        public string specialInterest16Field { get; set; }
        public string specialInterest17Field { get; set; }
        public string specialInterest18Field { get; set; }
        /// <summary>
        /// The "Repr" spelling is the same in LeadDataModel's SalesReprFirstName, so the two names
        /// still match when fields are paired by name.
        /// </summary>
        public string salesReprFirstNameField { get; set; }
        public string salesRepLastNameField { get; set; }
        public string salesRepE_MailField { get; set; }
        public string repFirstNameField { get; set; }
        public string repLastNameField { get; set; }
        public string repE_MailField { get; set; }
        public string contactMethodField { get; set; }
        public string domainNameField { get; set; }
        public string contactedField { get; set; }
        public string enteredField { get; set; }
        public string editedField { get; set; }
        public int liveStatusField { get; set; }
        public int call_Back_Date_IndField { get; set; }
        public int indAssignCommentField { get; set; }
        public string lastUpdatedField { get; set; }
    }

    /// <summary>
    /// The lead record with Pascal and underscore names, as a mirror of LeadResponse plus a few
    /// extra fields. Callers must pair each property with its LeadResponse counterpart ending in
    /// "Field".
    /// </summary>
    public class LeadDataModel
    {
        public int RecordID { get; set; }
        public int ContactID { get; set; }
        public string Company { get; set; }
        public string Salutation { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string AltPhone { get; set; }
        public string Phone_Extension { get; set; }
        public string Fax { get; set; }
        public string Cell_Phone { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string Mkt_Program_ID { get; set; }
        /// <summary>
        /// Sales_Unit and EE_REP_ID have no counterpart in LeadResponse, so they stay at 0 and null
        /// unless set some other way.
        /// </summary>
        public int Sales_Unit { get; set; }
        public int EE_REP { get; set; }
        public string EE_REP_ID { get; set; }
        public string Lead_Source { get; set; }
        public string User_Field_1 { get; set; }
        public string User_Field_2 { get; set; }
        public string User_Field_3 { get; set; }
        public int User_Field_4 { get; set; }
        /// <summary>
        /// A double here, while LeadResponse uses int for the same user field; see the note on
        /// user_Field_5Field.
        /// </summary>
        public double User_Field_5 { get; set; }
        public int User_Field_6 { get; set; }
        public string User_Field_7 { get; set; }
        public string User_Field_8 { get; set; }
        public string User_Field_14 { get; set; }
        public string User_Field_15 { get; set; }
        public string User_Field_16 { get; set; }
        public string User_Field_17 { get; set; }
        public string User_Field_18 { get; set; }
        public string User_Field_19 { get; set; }
        public string User_Field_20 { get; set; }
        public string User_Field_21 { get; set; }
        public string User_Field_22 { get; set; }
        public string User_Field_23 { get; set; }
        public string User_Field_24 { get; set; }
        public string User_Field_25 { get; set; }
        public string User_Field_26 { get; set; }
        public string User_Field_27 { get; set; }
        public string User_Field_28 { get; set; }
        public string User_Field_41 { get; set; }
        public string User_Field_42 { get; set; }
        public string User_Field_43 { get; set; }
        public string User_Field_44 { get; set; }
        public string User_Field_45 { get; set; }
        public string User_Field_46 { get; set; }
        public string User_Field_47 { get; set; }
        public string AssignToRepByEmail { get; set; }
        public string MFGPARTNR { get; set; }
        public string PartnerRepID { get; set; }
        public string Grade { get; set; }
        public string Lead_Status { get; set; }
        public int Source_Type { get; set; }
        public int SIC_CODE { get; set; }
        /// <summary>
        /// A float, unlike the doubles in Lead and LeadResponse, so a value from those classes can
        /// only be assigned here with an explicit cast.
        /// </summary>
        public float PROBLTY { get; set; }
        public string Telemarketer { get; set; }
        public string HighlightComments { get; set; }
        public string GeneralComments { get; set; }
        public string SalesRepComments { get; set; }
        public string AssignComment { get; set; }
        public string FollowUp_Type { get; set; }
        public string SalesStage { get; set; }
        public string DateFormat { get; set; }
        public string CloseDate { get; set; }
        public string ForecastDate { get; set; }
        public string SHIP { get; set; }
        public string SpecialInterest1 { get; set; }
        public string SpecialInterest2 { get; set; }
        public string SpecialInterest3 { get; set; }
        public string SpecialInterest4 { get; set; }
        public string SpecialInterest5 { get; set; }
        public string SpecialInterest6 { get; set; }
        public string SpecialInterest7 { get; set; }
        public string SpecialInterest8 { get; set; }
        public string SpecialInterest9 { get; set; }
        public string SpecialInterest10 { get; set; }
        public string SpecialInterest11 { get; set; }
        public string SpecialInterest12 { get; set; }
        public string SpecialInterest13 { get; set; }
        public string SpecialInterest14 { get; set; }
        public string SpecialInterest15 { get; set; }
        public string SpecialInterest16 { get; set; }
        public string SpecialInterest17 { get; set; }
        public string SpecialInterest18 { get; set; }
        public string SalesReprFirstName { get; set; }
        public string SalesRepLastName { get; set; }
        public string SalesRepE_Mail { get; set; }
        public string RepFirstName { get; set; }
        public string RepLastName { get; set; }
        public string RepE_Mail { get; set; }
        public string ContactMethod { get; set; }
        public string DomainName { get; set; }
        public string Contacted { get; set; }
        public string Entered { get; set; }
        public string Edited { get; set; }
        public int LiveStatus { get; set; }
        public int Call_Back_Date_Ind { get; set; }
        public int indAssignComment { get; set; }
        public string LastUpdated { get; set; }
        /// <summary>
        /// ContactNote has no counterpart in the other lead shapes.
        /// </summary>
        public string ContactNote { get; set; }
        /// <summary>
        /// No initializer, so the list is null on a new instance. A list must be assigned before
        /// any item is added, or Add will throw a NullReferenceException.
        /// </summary>
        public List<CustomFieldList> CustomFieldList { get; set; }
    }

    /// <summary>
    /// One custom key and value pair. LeadDataModel holds a list of these, so key and value are
    /// both free text and duplicate keys are allowed.
    /// </summary>
    public class CustomFieldList
    {
        /// <summary>
        /// Starts both strings empty rather than null, so string operations on a fresh instance do
        /// not throw. The setters still accept null later.
        /// </summary>
        public CustomFieldList()
        {
            this.Key = string.Empty;
            this.Value = string.Empty;
        }

        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Links a UI radio button to the record and contact IDs it stands for, so a selected button
    /// can be turned back into the IDs of its lead.
    /// </summary>
    public class LeadInfo
    {
        /// <summary>
        /// Holds a reference to a Windows Forms control. The control is not owned or disposed by
        /// this class.
        /// </summary>
        public RadioButton RadioButton { get; set; }
        public int RecordID { get; set; }
        public int ContactID { get; set; }
    }

    /// <summary>
    /// A search on one field: the field name and the value to match, with no access token.
    /// RecordSearch carries the same pair plus a token.
    /// </summary>
    public class LeadSearch
    {
        public string field { get; set; }
        public string fldVal { get; set; }
    }

    /// <summary>
    /// Like LeadSearch but with an access token and Pascal-case names, so the two cannot be swapped
    /// for one another without mapping their properties.
    /// </summary>
    public class RecordSearch
    {
        public string access_token { get; set; }
        public string FieldVal { get; set; }
        public string Field { get; set; }
    }

    /// <summary>
    /// Session state: login name and password, selected database and company by ID and name, logon
    /// ID, token and one UI flag.
    /// </summary>
    public class LocalStorage
    {
        public string UserName { get; set; }
        /// <summary>
        /// Stored as a plain string; nothing here masks or transforms it.
        /// </summary>
        public string Password { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseName { get; set; }
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public int LogonId { get; set; }
        /// <summary>
        /// Held as text, the same kind of value that RecordSearch sends as access_token.
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// A UI setting kept in the same object as the login data, so it lasts as long as this
        /// session object does.
        /// </summary>
        public bool IsDashboardPaneShowing { get; set; }
    }

    /// <summary>
    /// The login payload: name, password and company. The CompanyId is an int here, as in
    /// LocalStorage.
    /// </summary>
    public class LoginRequest
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public int CompanyId { get; set; }
    }

    /// <summary>
    /// The logged-in user's ID and full name plus four settings that are held as strings, not
    /// bools, so any test of them must compare text.
    /// </summary>
    public class LogonInfo
    {
        public int logonidField { get; set; }
        public string fullnameField { get; set; }
        public string reviewAndTakeActField { get; set; }
        public string viewSalesProgressField { get; set; }
        public string fullEditField { get; set; }
        public string isGmailSyncField { get; set; }
    }

    /// <summary>
    /// A minimal logon result: the logon ID and user name. It uses the same "Field" suffix style as
    /// LogonInfo, but its names are cased differently, such as logonIDField here and logonidField
    /// there.
    /// </summary>
    public class LogonResponse
    {
        public int logonIDField { get; set; }
        public string userNameField { get; set; }
    }

   

    /// <summary>
    /// A generic wrapper for a result with a success flag and a message, so callers can check
    /// isSuccess before they read Result.
    /// </summary>
    public class ValidationResponse<T>
    {      
        /// <summary>
        /// Defaults to false, so a new instance reads as a failure until code sets it to true.
        /// </summary>
        public bool isSuccess { get; set; } = false;
        /// <summary>
        /// Starts as an empty string rather than null, so the message can be shown or joined
        /// without a null check.
        /// </summary>
        public string Message { get; set; } = "";
        /// <summary>
        /// No initializer, so it is default(T): null for reference types and 0 for int. A failed
        /// response may leave it at that default.
        /// </summary>
        public T Result { get; set; }
    }
}
