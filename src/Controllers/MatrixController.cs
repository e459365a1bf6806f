using Microsoft.EntityFrameworkCore;
using PowerScan.Models.OptSpec;

namespace PowerScan.Controllers
{
    public class MatrixController
    {
        private ApplicationDbUser _userContext;

        private string apiBaseAddress { get; set; }

        public string authToken { get; set; }
        public string messageStatus { get; set; }

        public MatrixController(ApplicationDbUser userContext, string baseAddress, string token)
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
        /// The local matrices by name, each with its nutrients.
        /// </summary>
        public List<TabMatrix> GetMatrixList()
        {
            List<TabMatrix> matrices = _userContext.Matrix.AsNoTracking().OrderBy(p => p.matrixName).ToList();
            foreach (TabMatrix matrix in matrices)
            {
                matrix.TabNutrients = _userContext.Nutrient.AsNoTracking().Where(p => p.idMatrix == matrix.id).OrderBy(p => p.name).ToList();
            }
            return matrices;
        }
    }
}
