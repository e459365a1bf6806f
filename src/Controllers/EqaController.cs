namespace PowerScan.Controllers
{
    public class EqaController
    {
        private ApplicationDbUser _userContext;

        private string apiBaseAddress { get; set; }

        public string authToken { get; set; }
        public string messageStatus { get; set; }

        public EqaController(ApplicationDbUser userContext, string baseAddress, string token)
        {
            _userContext = userContext;

            if (baseAddress == null || baseAddress.Length < 6)
            {
                apiBaseAddress = "http://powerscan.api.example";
            }
            else
            {
                apiBaseAddress = baseAddress;
            }

            authToken = token;
        }
    }
}
