// Stands in for the product-registration check ValidateProduct.php that PayStation's Authorise step calls
// (frmPayStation: GET <URL>ValidateProduct.php?ProcessorType=..&TranKey=..&LoginId=..&StorePwd=.., a JSONP answer
// read with JObject: ReturnCode, error). A licence server: this stand-in always refuses, whatever is asked.
namespace LocalServer
{
    public partial class StandInServer
    {
        private HttpAnswer ValidateProduct(System.Collections.Generic.Dictionary<string, string> query)
        {
            return Ok("application/javascript", "someCallBackString({\"ReturnCode\":\"0\",\"error\":\"NotRegistered\"});");
        }
    }
}
