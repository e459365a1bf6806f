using Microsoft.EntityFrameworkCore;
using PowerScan.Models.OptSpec;

namespace PowerScan.Controllers
{
    public class NutrientController
    {
        private ApplicationDbUser _userContext;

        private string apiBaseAddress { get; set; }

        public string authToken { get; set; }
        public string messageStatus { get; set; }

        public NutrientController(ApplicationDbUser userContext, string baseAddress, string token)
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

        /// <summary>
        /// The local nutrients of a matrix, by name.
        /// </summary>
        public List<TabNutrient> GetNutrientList(uint idMatrix)
        {
            return _userContext.Nutrient.AsNoTracking().Where(p => p.idMatrix == idMatrix).OrderBy(p => p.name).ToList();
        }
    }
}
