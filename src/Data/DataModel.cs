/*
 * Groups an optional matrix with optional nutrient and eqa lists; any field may be unset.
 */
using System.Collections.Generic;
using PowerScan.Models.OptSpec;
using PowerScan.Properties;

namespace PowerScan.Data
{
    class DataModel
    {
        public TabMatrix? matrix;
        public List<TabNutrient>? nutrientList;
        public List<TabEqa>? eqaList;
    }
}
