/*
 * Reads one matrix's nutrients from the account's local database, untracked and sorted by name.
 * The constructor keeps a token and a context, but the listing query reads only the local
 * database.
 */
using Microsoft.EntityFrameworkCore;
using PowerScan.Models.OptSpec;

namespace PowerScan.Controllers
{
    public class NutrientController
    {
        private ApplicationDbUser _userContext;

        public string authToken { get; set; }

        public NutrientController(ApplicationDbUser userContext, string baseAddress, string token)
        {
            _userContext = userContext;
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
