using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ClosedXML.Excel;

namespace FENVAVEL.Echo.Configuration
{
    /// <summary>
    /// Provides functionality to import data from Excel files using ClosedXML.
    /// Supports importing from single sheets or multiple sheets as collections by name.
    /// </summary>
    public static class ExcelImporter
    {
        /// <summary>
        /// Imports data from an Excel file into a list of objects of type T.
        /// </summary>
        /// <typeparam name="T">The type of objects to create from Excel data.</typeparam>
        /// <param name="filePath">Path to the Excel file.</param>
        /// <param name="sheetName">Name of the worksheet to import from. If null or empty, uses the first worksheet.</param>
        /// <param name="columnMappings">Optional mapping of Excel column names to property names. If null, uses column names as property names.</param>
        /// <param name="vertical">If true, assumes data is arranged vertically (headers in the first column, each further column is a record). Default is false (horizontal arrangement).</param>
        /// <returns>List of imported objects.</returns>
        /// <exception cref="ArgumentException">Thrown when the file path is empty.</exception>
        /// <exception cref="InvalidOperationException">Thrown when the file or worksheet cannot be read.</exception>
        public static List<T> ImportFromExcel<T>(
            string filePath, 
            string sheetName = null, 
            Dictionary<string, string> columnMappings = null,
            bool vertical = false) where T : new()
        {
            // Only blank or whitespace paths are rejected here; a missing file surfaces later as
            // an InvalidOperationException from the catch below.
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentException("File path must be specified.");

            try
            {
                // The workbook is disposed before returning, so every row must be read into
                // objects inside this block.
                using (var workbook = new XLWorkbook(filePath))
                {
                    // A blank sheet name falls back to the first worksheet; a workbook with no
                    // worksheets makes First throw, which the catch wraps.
                    var worksheet = string.IsNullOrWhiteSpace(sheetName) 
                        ? workbook.Worksheets.First() 
                        : workbook.Worksheet(sheetName);

                    return ReadDataFromSheet<T>(worksheet, columnMappings, vertical);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a missing named sheet, is rethrown as
                // InvalidOperationException with the original kept as the inner exception.
                throw new InvalidOperationException($"Failed to import data from Excel file '{filePath}'.", ex);
            }
        }

        /// <summary>
        /// Imports multiple collections from an Excel file, where each worksheet becomes a separate collection.
        /// </summary>
        /// <typeparam name="T">The type of objects to create from Excel data.</typeparam>
        /// <param name="filePath">Path to the Excel file.</param>
        /// <param name="columnMappings">Optional mapping of Excel column names to property names.</param>
        /// <param name="vertical">If true, assumes data is arranged vertically. Default is false.</param>
        /// <returns>Dictionary where key is the worksheet name and value is the list of imported objects.</returns>
        public static Dictionary<string, List<T>> ImportMultipleCollectionsFromExcel<T>(
            string filePath,
            Dictionary<string, string> columnMappings = null,
            bool vertical = false) where T : new()
        {
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentException("File path must be specified.");

            try
            {
                var results = new Dictionary<string, List<T>>();

                using (var workbook = new XLWorkbook(filePath))
                {
                    foreach (var worksheet in workbook.Worksheets)
                    {
                        // Each sheet is read in its own try so one bad sheet only drops that sheet
                        // and the rest still import.
                        try
                        {
                            var collection = ReadDataFromSheet<T>(worksheet, columnMappings, vertical);
                            // Sheets that yield no records are left out, so callers cannot tell an
                            // empty sheet from a missing one by key.
                            if (collection.Any())
                            {
                                // Worksheet names are unique within a workbook, so this indexer
                                // assignment never overwrites an earlier sheet.
                                results[worksheet.Name] = collection;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Log the error but continue with other sheets
                            System.Diagnostics.Debug.WriteLine($"Failed to import sheet '{worksheet.Name}': {ex.Message}");
                        }
                    }
                }

                // A failure outside the per-sheet loop, such as opening the file, is still wrapped
                // and thrown; per-sheet failures are only written to debug output.
                return results;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Failed to import collections from Excel file '{filePath}'.", ex);
            }
        }

        /// <summary>
        /// Imports multiple collections from an Excel file as dictionaries, where each worksheet becomes a separate collection.
        /// Each dictionary represents a row with column headers as keys.
        /// </summary>
        /// <param name="filePath">Path to the Excel file.</param>
        /// <param name="vertical">If true, assumes data is arranged vertically. Default is false.</param>
        /// <returns>Dictionary where key is the worksheet name and value is the list of row dictionaries with column headers as keys.</returns>
        public static Dictionary<string, List<Dictionary<string, object>>> ImportMultipleCollectionsFromExcel(
            string filePath,
            bool vertical = false)
        {
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentException("File path must be specified.");

            try
            {
                // Results are returned from inside the using block, but they hold only strings and
                // nulls, so nothing refers to the disposed workbook.
                using (var workbook = new XLWorkbook(filePath))
                {
                    var results = new Dictionary<string, List<Dictionary<string, object>>>();

                    foreach (var worksheet in workbook.Worksheets)
                    {
                        try
                        {
                            var collection = ReadDataFromSheetAsDictionary(worksheet, vertical);
                            if (collection.Any())
                            {
                                results[worksheet.Name] = collection;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Log the error but continue with other sheets
                            System.Diagnostics.Debug.WriteLine($"Failed to import sheet '{worksheet.Name}': {ex.Message}");
                        }
                    }

                    return results;
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Failed to import collections from Excel file '{filePath}'.", ex);
            }
        }

        /// <summary>
        /// Reads data from a worksheet and converts it to a list of objects.
        /// </summary>
        private static List<T> ReadDataFromSheet<T>(
            IXLWorksheet sheet, 
            Dictionary<string, string> columnMappings = null,
            bool vertical = false) where T : new()
        {
            var results = new List<T>();
            var type = typeof(T);

            // The results and type locals are not used; each layout reader builds its own list.
            if (vertical)
            {
                return ReadVerticalData<T>(sheet, columnMappings);
            }
            else
            {
                return ReadHorizontalData<T>(sheet, columnMappings);
            }
        }

        /// <summary>
        /// Reads horizontally arranged data (traditional table format).
        /// </summary>
        private static List<T> ReadHorizontalData<T>(
            IXLWorksheet sheet, 
            Dictionary<string, string> columnMappings = null) where T : new()
        {
            var results = new List<T>();
            var type = typeof(T);

            // Get header row
            var headerRow = sheet.Row(1);
            var columnMap = new Dictionary<int, string>();
            var propertyMap = new Dictionary<int, PropertyInfo>();

            // Build column to property mapping
            var lastColumn = headerRow.LastCellUsed();
            // An empty header row gives 0, so the loop is skipped and every row yields an item
            // with no data, which is then dropped.
            int lastColIndex = lastColumn?.Address.ColumnNumber ?? 0;
            for (int colIndex = 1; colIndex <= lastColIndex; colIndex++)
            {
                var headerCell = headerRow.Cell(colIndex);
                var headerValue = headerCell.GetString();
                // Columns with blank headers are never mapped, so data under them is ignored.
                if (string.IsNullOrWhiteSpace(headerValue)) continue;

                columnMap[colIndex] = headerValue;

                // Determine property name
                string propertyName = columnMappings?.ContainsKey(headerValue) == true 
                    ? columnMappings[headerValue] 
                    : headerValue;

                var property = GetPropertyByPath(type, propertyName);
                // Headers that match no settable property are skipped without error.
                if (property != null && property.CanWrite)
                {
                    propertyMap[colIndex] = property;
                }
            }

            // Process data rows (skip header row)
            var dataRows = sheet.RowsUsed().Skip(1);

            foreach (var row in dataRows)
            {
                var item = new T();
                bool hasData = false;

                foreach (var kvp in propertyMap)
                {
                    int colIndex = kvp.Key;
                    var property = kvp.Value;
                    // Cells are addressed by absolute column number, matching the indices gathered
                    // from row 1.
                    var cellValue = row.Cell(colIndex).Value;

                    if (!cellValue.IsBlank)
                    {
                        // Values go through their string form, so numbers and dates are reparsed
                        // by ConvertValue under the current culture.
                        var convertedValue = ConvertValue(cellValue.ToString(), property.PropertyType);
                        // A value that fails to convert leaves the property at its default rather
                        // than failing the row.
                        if (convertedValue != null)
                        {
                            property.SetValue(item, convertedValue);
                            hasData = true;
                        }
                    }
                }

                // A row is kept only if at least one property was actually set; rows whose values
                // all fail conversion vanish.
                if (hasData)
                {
                    results.Add(item);
                }
            }

            return results;
        }

        /// <summary>
        /// Reads vertically arranged data (headers in the first column become properties, each further column is a record).
        /// </summary>
        private static List<T> ReadVerticalData<T>(
            IXLWorksheet sheet, 
            Dictionary<string, string> columnMappings = null) where T : new()
        {
            var results = new List<T>();
            var type = typeof(T);

            // Get first column (headers) and find all properties
            var propertyMap = new Dictionary<int, PropertyInfo>();

            var firstColumn = sheet.Column(1);
            var lastCell = firstColumn.LastCellUsed();
            int lastRow = lastCell?.Address.RowNumber ?? 0;
            // Row 1 of column A is not read as a header; headers start at row 2, and column 2
            // onward holds one record per column.
            for (int rowIndex = 2; rowIndex <= lastRow; rowIndex++)
            {
                var headerCell = firstColumn.Cell(rowIndex);
                var headerValue = headerCell.GetString();
                if (string.IsNullOrWhiteSpace(headerValue)) continue;

                string propertyName = columnMappings?.ContainsKey(headerValue) == true 
                    ? columnMappings[headerValue] 
                    : headerValue;

                var property = GetPropertyByPath(type, propertyName);
                if (property != null && property.CanWrite)
                {
                    propertyMap[rowIndex] = property;
                }
            }

            // Process each data column (starting from column 2)
            var lastRangeCell = sheet.RangeUsed();
            if (lastRangeCell != null)
            {
                // The last column comes from the whole used range, so a column with data only in
                // unmapped rows still produces a candidate record, dropped later if empty.
                for (int colIndex = 2; colIndex <= lastRangeCell.LastColumn().ColumnNumber(); colIndex++)
                {
                    var item = new T();
                    bool hasData = false;

                    foreach (var kvp in propertyMap)
                    {
                        int rowIndex = kvp.Key;
                        var property = kvp.Value;
                        // Each record reads the header's row from the current column, e.g. header
                        // at A3 and record column 4 reads cell D3.
                        var cellValue = sheet.Cell(rowIndex, colIndex).Value;

                        if (!cellValue.IsBlank)
                        {
                            var convertedValue = ConvertValue(cellValue.ToString(), property.PropertyType);
                            if (convertedValue != null)
                            {
                                property.SetValue(item, convertedValue);
                                hasData = true;
                            }
                        }
                    }

                    if (hasData)
                    {
                        results.Add(item);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Reads a worksheet as a list of dictionaries with column headers as keys.
        /// </summary>
        private static List<Dictionary<string, object>> ReadDataFromSheetAsDictionary(
            IXLWorksheet sheet,
            bool vertical = false)
        {
            var results = new List<Dictionary<string, object>>();

            // As above, the results local is not used.
            if (vertical)
            {
                return ReadVerticalDataAsDictionary(sheet);
            }
            else
            {
                return ReadHorizontalDataAsDictionary(sheet);
            }
        }

        /// <summary>
        /// Reads horizontally arranged data as dictionaries (traditional table format).
        /// </summary>
        private static List<Dictionary<string, object>> ReadHorizontalDataAsDictionary(IXLWorksheet sheet)
        {
            var results = new List<Dictionary<string, object>>();

            // Get header row
            var headerRow = sheet.Row(1);
            var columnMap = new Dictionary<int, string>();

            // Build column to header mapping
            var lastColumn = headerRow.LastCellUsed();
            int lastColIndex = lastColumn?.Address.ColumnNumber ?? 0;
            for (int colIndex = 1; colIndex <= lastColIndex; colIndex++)
            {
                var headerCell = headerRow.Cell(colIndex);
                var headerValue = headerCell.GetString();
                // Duplicate header text in two columns maps to the same key, so the later column's
                // value wins in each row dictionary.
                if (string.IsNullOrWhiteSpace(headerValue)) continue;

                columnMap[colIndex] = headerValue;
            }

            // Process data rows (skip header row)
            var dataRows = sheet.RowsUsed().Skip(1);

            foreach (var row in dataRows)
            {
                var rowData = new Dictionary<string, object>();
                bool hasData = false;

                foreach (var kvp in columnMap)
                {
                    int colIndex = kvp.Key;
                    string header = kvp.Value;
                    var cellValue = row.Cell(colIndex).Value;

                    // Blank cells still add the key with a null value, so every kept row has the
                    // same key set.
                    if (!cellValue.IsBlank)
                    {
                        // Values are stored as strings, not typed, whatever the cell type.
                        rowData[header] = cellValue.ToString();
                        hasData = true;
                    }
                    else
                    {
                        rowData[header] = null;
                    }
                }

                if (hasData)
                {
                    results.Add(rowData);
                }
            }

            return results;
        }

        /// <summary>
        /// Reads vertically arranged data as dictionaries (headers in the first column become keys, each further column is a data row).
        /// </summary>
        private static List<Dictionary<string, object>> ReadVerticalDataAsDictionary(IXLWorksheet sheet)
        {
            var results = new List<Dictionary<string, object>>();

            // Get first column (headers)
            var firstColumn = sheet.Column(1);
            var columnHeaders = new Dictionary<int, string>();

            var lastCell = firstColumn.LastCellUsed();
            int lastRow = lastCell?.Address.RowNumber ?? 0;
            // Vertical dictionaries take keys from column A starting at row 2, mirroring
            // ReadVerticalData.
            for (int rowIndex = 2; rowIndex <= lastRow; rowIndex++)
            {
                var headerCell = firstColumn.Cell(rowIndex);
                var headerValue = headerCell.GetString();
                if (string.IsNullOrWhiteSpace(headerValue)) continue;

                columnHeaders[rowIndex] = headerValue;
            }

            // Process each data column (starting from column 2) as a dictionary
            var lastRangeCell = sheet.RangeUsed();
            if (lastRangeCell != null)
            {
                for (int colIndex = 2; colIndex <= lastRangeCell.LastColumn().ColumnNumber(); colIndex++)
                {
                    var rowData = new Dictionary<string, object>();
                    bool hasData = false;

                    foreach (var kvp in columnHeaders)
                    {
                        int rowIndex = kvp.Key;
                        string header = kvp.Value;
                        var cellValue = sheet.Cell(rowIndex, colIndex).Value;

                        if (!cellValue.IsBlank)
                        {
                            rowData[header] = cellValue.ToString();
                            hasData = true;
                        }
                        else
                        {
                            // Blank cells still record the key with null so every record has all
                            // keys.
                            rowData[header] = null;
                        }
                    }

                    if (hasData)
                    {
                        results.Add(rowData);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Gets a public instance property by name. Dotted paths (e.g., "Address.Street") are not supported and yield null.
        /// </summary>
        private static PropertyInfo GetPropertyByPath(Type type, string propertyPath)
        {
            if (string.IsNullOrWhiteSpace(propertyPath)) return null;

            // A name without dots gives a one-element array, the only shape that can resolve.
            var properties = propertyPath.Split('.');
            PropertyInfo currentProperty = null;
            Type currentType = type;

            foreach (var propName in properties)
            {
                currentProperty = currentType.GetProperty(propName, BindingFlags.Public | BindingFlags.Instance);
                if (currentProperty == null) return null;

                // Any dotted path returns null after the first segment, so mappings to nested
                // properties are silently ignored.
                if (properties.Length > 1) return null;

                currentType = currentProperty.PropertyType;
            }

            return currentProperty;
        }

        /// <summary>
        /// Converts a string value to the target type.
        /// </summary>
        private static object ConvertValue(string value, Type targetType)
        {
            // Whitespace-only cells are treated as no value, even for string properties.
            if (string.IsNullOrWhiteSpace(value)) return null;

            try
            {
                // Handle nullable types
                var underlyingType = Nullable.GetUnderlyingType(targetType) ?? targetType;

                if (underlyingType == typeof(string))
                    return value;

                // Parsing uses the current culture; for example "1,5" reads differently for double
                // depending on the machine's locale.
                if (underlyingType == typeof(int))
                    return int.Parse(value);

                if (underlyingType == typeof(double))
                    return double.Parse(value);

                if (underlyingType == typeof(decimal))
                    return decimal.Parse(value);

                // bool.Parse accepts only "True" or "False" in any case; values like "1" or "yes"
                // fail and become null.
                if (underlyingType == typeof(bool))
                    return bool.Parse(value);

                if (underlyingType == typeof(DateTime))
                    return DateTime.Parse(value);

                if (underlyingType == typeof(Guid))
                    return Guid.Parse(value);

                // Enum names match case-insensitively; numeric strings are also accepted by
                // Enum.Parse.
                if (underlyingType.IsEnum)
                    return Enum.Parse(underlyingType, value, true);

                // Try to convert using IConvertible
                return Convert.ChangeType(value, underlyingType);
            }
            catch
            {
                // Any parse failure, including overflow, becomes null, which callers treat as no
                // value.
                return null; // If conversion fails, return null
            }
        }
    }
}
