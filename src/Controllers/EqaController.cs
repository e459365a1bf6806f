using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using PowerScan.Data;
using PowerScan.Models.OptSpec;

namespace PowerScan.Controllers
{
    public class EqaController
    {
        private ApplicationDbUser _userContext;

        public string authToken { get; set; }

        public EqaController(ApplicationDbUser userContext, string baseAddress, string token)
        {
            _userContext = userContext;
            authToken = token;
        }

        /// <summary>
        /// The local equations of a nutrient.
        /// </summary>
        public List<TabEqa> GetEqaList(uint idNutrient)
        {
            return _userContext.Eqa.AsNoTracking().Where(p => p.idNutrient == idNutrient).OrderBy(p => p.id).ToList();
        }

        /// <summary>
        /// Applies the equation to a spectrum: its filters (smooth, derivative, snv, dtrend, in
        /// that order, each when its flag is not 0), then offset + sum(Beta * value at the
        /// wavelength nearest each coefficient) + bias, out of range outside min..max.
        /// </summary>
        public PredictedData Predict(TabNutrient nutrient, TabEqa eqa, List<RawSpectra> spectrum)
        {
            double[] wavelengths = spectrum.Select(p => p.Wavelength).ToArray();
            double[] x = spectrum.Select(p => p.Value).ToArray();
            if (eqa.smooth != 0) x = Smooth(x);
            if (eqa.derivative != 0) x = Derivative(x);
            if (eqa.snv != 0) x = Snv(x);
            if (eqa.dtrend != 0) x = Detrend(wavelengths, x);

            double value = (eqa.offset ?? 0) + (eqa.bias ?? 0);
            foreach (Coefficient coefficient in JsonConvert.DeserializeObject<List<Coefficient>>(eqa.coeffs ?? "[]"))
            {
                int nearest = 0;
                for (int i = 1; i < wavelengths.Length; i++)
                {
                    if (Math.Abs(wavelengths[i] - coefficient.Wavelength) < Math.Abs(wavelengths[nearest] - coefficient.Wavelength)) nearest = i;
                }
                value += coefficient.Beta * x[nearest];
            }

            return new PredictedData
            {
                Nutrient = nutrient.name,
                Equation = eqa.equationName,
                Value = value,
                MeasureUnit = eqa.measureUnit,
                OutOfRange = (eqa.min != null && value < eqa.min) || (eqa.max != null && value > eqa.max)
            };
        }

        /// <summary>
        /// 3-point moving average; the end points average their two points.
        /// </summary>
        public static double[] Smooth(double[] x)
        {
            return x.Select((v, i) => x.Skip(Math.Max(0, i - 1)).Take(i == 0 ? 2 : 3).Average()).ToArray();
        }

        /// <summary>
        /// First central difference (x[i+1] - x[i-1]) / 2; one-sided at the end points.
        /// </summary>
        public static double[] Derivative(double[] x)
        {
            int last = x.Length - 1;
            return x.Select((v, i) => i == 0 ? x[1] - x[0] : i == last ? x[last] - x[last - 1] : (x[i + 1] - x[i - 1]) / 2).ToArray();
        }

        /// <summary>
        /// Standard normal variate: (x - mean) / standard deviation.
        /// </summary>
        public static double[] Snv(double[] x)
        {
            double mean = x.Average();
            double sd = Math.Sqrt(x.Sum(v => (v - mean) * (v - mean)) / (x.Length - 1));
            return x.Select(v => (v - mean) / sd).ToArray();
        }

        /// <summary>
        /// Subtracts the least-squares line of the values over the wavelengths.
        /// </summary>
        public static double[] Detrend(double[] wavelengths, double[] x)
        {
            double meanW = wavelengths.Average();
            double meanX = x.Average();
            double slope = wavelengths.Zip(x, (w, v) => (w - meanW) * (v - meanX)).Sum() / wavelengths.Sum(w => (w - meanW) * (w - meanW));
            return x.Select((v, i) => v - (meanX + slope * (wavelengths[i] - meanW))).ToArray();
        }
    }
}
