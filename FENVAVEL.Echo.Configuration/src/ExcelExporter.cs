/*
 * Writes collections of objects to an Excel workbook through ClosedXML, one sheet per collection.
 * Each item's public readable properties are flattened by reflection into dotted paths up to
 * maxDepth, each paired with a getter that walks that path on the item when the cell is written.
 * WriteDataToSheet lays the values out either vertically (a row per property, a column per item)
 * or horizontally (a header row, then a row per item). Failures while building or saving the
 * workbook reach the caller wrapped in an InvalidOperationException.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace FENVAVEL.Echo.Configuration
{
    public static class ExcelExporter
    {
        public static void ExportToExcel<T>(
            IEnumerable<T> data,
            string filePath,
            string sheetName = null,
            Dictionary<string, string> columnMappings = null,
            int maxDepth = 0)
        {
            // These argument checks throw before the try, so they are not wrapped; an empty data
            // set fails later inside WriteDataToSheet and comes back as InvalidOperationException.
            if (data == null) throw new ArgumentNullException(nameof(data));
            if (string.IsNullOrWhiteSpace(filePath)) throw new ArgumentException("File path must be specified.");

            try
            {
                using (var workbook = new XLWorkbook())
                {
                    // Without sheetName the sheet takes T's name, and the vertical layout is used
                    // because no flag is passed.
                    var sheet = workbook.Worksheets.Add(sheetName ?? typeof(T).Name);
                    // Cast data to IEnumerable<object> for the helper method
                    WriteDataToSheet(data.Cast<object>(), sheet, columnMappings, maxDepth);
                    workbook.SaveAs(filePath);
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to export data to Excel.", ex);
            }
        }

        public static void ExportMultipleCollectionsToExcel(
     Dictionary<string, IEnumerable> collections,
     string filePath,
     int maxDepth = 0,
        bool vertical=true)
        {
            if (collections == null || collections.Count == 0)
                throw new ArgumentException("At least one collection is required.");
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentException("File path must be specified.");

            try
            {
                using (var workbook = new XLWorkbook())
                {
                    // Each non-null, non-empty collection gets its own sheet, named by its key or,
                    // when the key is blank, by the runtime type of its first item; a skipped
                    // collection leaves no sheet.
                    foreach (var kvp in collections)
                    {
                        var sheetName = kvp.Key;
                        var items = kvp.Value;

                        if (items == null)
                            continue;

                        // Convert to List<object> and skip if empty
                        var list = items.Cast<object>().ToList();
                        if (!list.Any())
                            continue;

                        // Get type from first item
                        var type = list[0].GetType();

                        var sheet = workbook.Worksheets.Add(
                            string.IsNullOrWhiteSpace(sheetName) ? type.Name : sheetName);

                        // An empty mapping dictionary is passed, and the one vertical flag sets
                        // the layout for every sheet.
                        WriteDataToSheet(list, sheet, new Dictionary<string, string>(), maxDepth, vertical);
                    }

                    workbook.SaveAs(filePath);
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to export collections to Excel.", ex);
            }
        }

        private static void WriteDataToSheet(
            IEnumerable<object> data,
            IXLWorksheet sheet,
            Dictionary<string, string> columnMappings = null,
            int maxDepth = 0,
            bool vertical=true)
        {
            // Data is enumerated several times (Any, First, Count, foreach), so a lazy source runs
            // again each time. Columns come from the first item's runtime type only.
            if (!data.Any()) throw new InvalidOperationException("Data is empty");
            var type = data.First().GetType();
            List<FlatProperty> properties = FlattenProperties(type, maxDepth);

            // Vertical header ordinal and expand subtypes downward
            List < FlatProperty > allProperties = properties;
            // Vertical layout: property paths go down column A from row 2, each item gets a column
            // from C onward with its ordinal in row 1, and column B stays empty.
            if (vertical)
            {
                for (int i = 0; i < allProperties.Count; i++)
                {
                    // Write expanded path in column A, starting at row 2
                    string path = allProperties[i].Path;
                    sheet.Cell(i + 2, 1).Value = path; // Row 2 for first (row 1 reserved for headers)
                }

                for (int p = 0; p < data.Count(); p++)
                {
                    // Write the item's ordinal in row 1, above its column (column C for item 1)
                    sheet.Cell(1, p + 3).Value = p + 1;
                }

            }
            // Write headers (flattened property paths)
            else
            {
                // Horizontal layout: paths form the header row, and item k is written to row k +
                // 1.
                for (int i = 0; i < allProperties.Count; i++)
                {
                    // Write expanded path in column 1, row 1
                    string path = allProperties[i].Path;
                    sheet.Cell(1, i + 1).Value = path; // Row 1 for headers
                }
            }
            int row = 2;
            foreach (var item in data)
            {
                if(vertical)
                {
                    for (int p = 0; p < allProperties.Count; p++)
                    {
                        // Write value in the item's column, starting at row 2
                        var value = allProperties[p].GetValue(item);
                        // row starts at 2, so row + 1 puts the first item in column 3 (C) and the
                        // second in D, under the ordinals written above.
                        sheet.Cell(p + 2, row + 1).Value = XLCellValue.FromObject(value);

                    }
                }
                else
                {
                    for (int col = 0; col < allProperties.Count; col++)
                    {
                        var value = allProperties[col].GetValue(item);
                        sheet.Cell(row, col + 1).Value = XLCellValue.FromObject(value); // Row 2 for first item
                    }
                }
                row++;
            }

            // Widths are fitted once, after every cell is written.
            sheet.Columns().AdjustToContents();
        }

        // Helper to recursively flatten nested properties
        private class FlatProperty
        {
            public string Path { get; }
            /// <summary>
            /// The getter takes the top-level item, not the nested object, and walks the whole
            /// dotted path from it.
            /// </summary>
            public Func<object, object> GetValue { get; }

            public FlatProperty(string path, Func<object, object> getter)
            {
                Path = path;
                GetValue = getter;
            }
        }

        private static List<FlatProperty> FlattenProperties(Type type, int maxDepth, string path = "", int depth = 0)
        {
            var properties = new List<FlatProperty>();
            // A negative maxDepth returns no properties, so no property rows or columns are
            // written.
            if (depth > maxDepth) return properties;

            var props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var prop in props)
            {
                if (!prop.CanRead || prop.GetIndexParameters().Length > 0) continue; // skip index props

                string currentPath = string.IsNullOrEmpty(path) ? prop.Name : $"{path}.{prop.Name}";
                // Nullable<T> is unwrapped, so int? is handled like int.
                var propType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;

                // At the last allowed depth every property becomes one cell whatever its type, so
                // with maxDepth 0 a nested object is written whole as a single value.
                var maxDepthReached = depth == maxDepth;
                
                if (IsSimpleType(propType) || maxDepthReached)
                {
                    properties.Add(new FlatProperty(currentPath, obj =>
                    {
                        object value = obj;
                        // Each path part is looked up on the runtime type of the current value, so
                        // items of another type still work, and a missing property or a null link
                        // yields null instead of throwing.
                        foreach (var pathPart in currentPath.Split('.'))
                        {
                            if (value == null) break;
                            var p = value.GetType().GetProperty(pathPart);
                            value = p?.GetValue(value);
                        }
                        return value;
                    }));
                }
                else
                {
                    // Complex types recurse with the dotted prefix: with maxDepth 1 a Size
                    // property holding Width becomes Size.Width, and a List property expands into
                    // Count and Capacity because its indexer is skipped.
                    properties.AddRange(FlattenProperties(propType, maxDepth, currentPath, depth + 1));
                }
            }

            return properties;
        }

        /// <summary>
        /// Nested classes and collections are not counted as simple, so they are expanded until
        /// maxDepth is reached. Enums are simple and take one column.
        /// </summary>
        private static bool IsSimpleType(Type type) =>
            type.IsPrimitive ||
            type.IsEnum ||
            type == typeof(string) ||
            type == typeof(DateTime) ||
            type == typeof(decimal) ||
            type == typeof(Guid) ||
            type == typeof(bool) ||
            type == typeof(byte[]);
    }
}
