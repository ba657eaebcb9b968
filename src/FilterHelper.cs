/*
 * Converts between a list of Filter objects and a newline-separated text form in which each line
 * is operator|field|value, and maps field names to enFilterField values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace StreamingServerServiceConfigurationToolWCF
{
    public class FilterHelper
    {
        public static enFilterField GetFilterFieldType(string field)
        {
            // Matches the exact, case-sensitive enum name; any unmatched name falls back to
            // Source.
            foreach (enFilterField type in Enum.GetValues(typeof(enFilterField)).Cast<enFilterField>())
            {
                if (type.ToString() == field)
                    return type;
            }

            return enFilterField.Source;
        }

        public static List<Filter> GetFilters(string filtersString)
        {
            List<Filter> filters = new List<Filter>();
            // Any exception, such as Split on a null string, is swallowed and the filters parsed
            // so far are returned.
            try
            {
                foreach (string line in filtersString.Split('\n'))
                {
                    string[] split = line.Split('|');
                    // Lines with fewer than three parts are skipped and parts after the third are
                    // ignored, so "AND|Source|x|y" yields value x.
                    if (split.Length >= 3)
                    {
                        Filter filter = new Filter();
                        // An unrecognised operator leaves Operator at its default value.
                        switch (split[0])
                        {
                            case "NONE":
                                filter.Operator = enFilterOperator.NONE;
                                break;
                            case "AND":
                                filter.Operator = enFilterOperator.AND;
                                break;
                            case "OR":
                                filter.Operator = enFilterOperator.OR;
                                break;
                        }
                        filter.FilterField = split[1];
                        filter.FilterValue = split[2];
                        filters.Add(filter);
                    }
                }
            }
            catch (Exception)
            {
            }
            return filters;
        }

        public static string GetFiltersString(List<Filter> filters)
        {
            string filtersString = "";
            // Lines are joined with "\n" and no trailing newline, so two filters give
            // "NONE|Source|a\nAND|Source|b", which GetFilters splits back into the same records.
            for (int i = 0; i < filters.Count; i++)
            {
                Filter filter = filters[i];
                if (i > 0)
                    filtersString += "\n";
                filtersString += filter.FilterStringOutput;
            }
            return filtersString;
        }
    }
}
