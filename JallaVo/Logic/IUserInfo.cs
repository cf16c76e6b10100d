/*
 * Holds company and user contact details as read/write properties, almost all strings. The
 * exceptions are the company logo image and two flags. CanChangeCompanyName has only a getter, so
 * the implementation decides whether callers may edit CompanyName.
 */
namespace JallaVo.Logic
{
    public interface IUserInfo
    {
        string CompanyName { get; set; }
        bool CanChangeCompanyName { get; }
        /// <summary>
        /// A System.Drawing.Image, unlike the other details, so a form can show or replace it
        /// directly.
        /// </summary>
        System.Drawing.Image CompanyImage { get; set; }
        string CompanyAddress { get; set; }
        string CompanyCity { get; set; }
        string CompanyZipCode { get; set; }
        /// <summary>
        /// Kept apart from CompanyZipCode so the two parts can be set and read separately.
        /// </summary>
        string CompanyZipCodeExtra { get; set; }
        string CompanyState { get; set; }     //State 
        string CompanyCountry { get; set; }   //Country
        string CompanyPhone { get; set; }     //Firmentelefon       
        string CompanyFax { get; set; }       //Firmenfax
        string CompanyMail { get; set; }      //Firmenemail
        string CompanyURL { get; set; }       //Website 
        string UserPhone { get; set; }      //User Telefon
        string UserFax { get; set; }        //User Telefax
        string UserMail { get; set; }       //User email
        string UserName { get; set; }        //UserName
        string UserDepartment { get; set; }    //Abteilung des Empfängers        
        string UserFunction { get; set; }      //Funktion des Empfängers
        bool WantsToReceiveEmails { get; set; }
    }
}
