// The web reference to the school's cloud service (kaoqin002): the SOAP client proxy the program
// calls. Its Url comes from the program's settings (app.config); here it points at the stand-in of
// stubs/kaoqin002 on 127.0.0.1.
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace SafeBodyguard.com.briviren.kaoqin002
{
    [WebServiceBinding(Name = "OBTANIXServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class OBTANIXService : SoapHttpClientProtocol
    {
        public OBTANIXService()
        {
            // The Url is read once, when the proxy is built, so every new proxy goes to whatever
            // URL the settings hold at that moment. The tests start the service on the port of
            // this same URL.
            this.Url = global::SafeBodyguard.Properties.Settings.Default.SafeBodyguard_com_briviren_kaoqin002_OBTANIXService;
        }

        /// <summary>
        /// Every method follows one pattern. Invoke serializes the array, in order, as the children
        /// of the wrapped request element. The method's single return value comes back as element
        /// [0]. The argument order must therefore match the service's parameters: here comid,
        /// synnum, loginId, password.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/CheckLogin", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string CheckLogin(string comid, string synnum, string loginId, string password)
        {
            return (string)this.Invoke("CheckLogin", new object[] { comid, synnum, loginId, password })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetTime", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetTime()
        {
            // With no parameters, an empty array is passed. The call is synchronous: like every
            // method here, it blocks until the reply comes, and a SOAP fault or a network failure
            // surfaces as an exception thrown by Invoke.
            return (string)this.Invoke("GetTime", new object[0])[0];
        }

        /// <summary>
        /// lasttime travels as a plain string, so its format is set by the callers. Casting a
        /// missing result to DataSet gives null rather than throwing, so callers of the three
        /// ByComidTime methods can receive null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetBabyByComidTime", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetBabyByComidTime(string comid, string lasttime, string synnum)
        {
            return (DataSet)this.Invoke("GetBabyByComidTime", new object[] { comid, lasttime, synnum })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetTeacherByComidTime", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetTeacherByComidTime(string comid, string lasttime, string synnum)
        {
            return (DataSet)this.Invoke("GetTeacherByComidTime", new object[] { comid, lasttime, synnum })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetClassByComidTime", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetClassByComidTime(string comid, string lasttime, string synnum)
        {
            return (DataSet)this.Invoke("GetClassByComidTime", new object[] { comid, lasttime, synnum })[0];
        }

        /// <summary>
        /// Unlike the ByComidTime calls, this one takes no lasttime, so it always asks for the
        /// company as a whole.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetCompanyByComid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetCompanyByComid(string comid, string synnum)
        {
            return (DataSet)this.Invoke("GetCompanyByComid", new object[] { comid, synnum })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAllFamilyMembersByComidTime", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetAllFamilyMembersByComidTime(string comid, string lasttime, string synnum)
        {
            return (DataSet)this.Invoke("GetAllFamilyMembersByComidTime", new object[] { comid, lasttime, synnum })[0];
        }

        /// <summary>
        /// The count comes back inside a DataSet, not as a number, so callers must read it out of a
        /// table.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetUserCardCountByComid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetUserCardCountByComid(string comid, string synnum)
        {
            return (DataSet)this.Invoke("GetUserCardCountByComid", new object[] { comid, synnum })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetPassWord", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetPassWord()
        {
            return (string)this.Invoke("GetPassWord", new object[0])[0];
        }

        [SoapDocumentMethod("http://tempuri.org/CheckPassWord", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckPassWord(string num)
        {
            // Unboxing with (bool) throws NullReferenceException if the reply holds no value,
            // whereas the string and DataSet casts above would just give null.
            return (bool)this.Invoke("CheckPassWord", new object[] { num })[0];
        }

        // The program passes its KaoQinData (table kaoqin) here; it travels as a DataSet.
        [SoapDocumentMethod("http://tempuri.org/SaveCreditCardRecords", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SaveCreditCardRecords(DataSet data, string comid, string synnum)
        {
            // The return array is discarded. A normal return from Invoke is the only sign of
            // success, and any failure reaches the caller as an exception.
            this.Invoke("SaveCreditCardRecords", new object[] { data, comid, synnum });
        }

        [SoapDocumentMethod("http://tempuri.org/SaveReg", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SaveReg(string name, string mobile, string address)
        {
            // Like SaveCreditCardRecords, this returns nothing, so success means only that Invoke
            // did not throw.
            this.Invoke("SaveReg", new object[] { name, mobile, address });
        }
    }
}
