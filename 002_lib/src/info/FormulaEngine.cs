/*
 * Evaluates Excel-style formula strings against named input values using Aspose.Cells. A formula
 * is parsed once into a cached FormulaInfo that holds its lowercased text and the names it
 * mentions. Each evaluation borrows a worksheet from a shared pool, writes the matching input
 * values into cells of those names, calculates the rewritten text on that sheet and returns the
 * sheet to the pool. InitFormulaEngine must run first to fill the pool. Special names affect only
 * formulas parsed after they are registered, because parsed results are cached by formula text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Aspose.Cells;

namespace lib.info
{
    /// <summary>
    /// Evaluates spreadsheet-style formulas by writing the supplied values into cells of a pooled
    /// worksheet and calculating the rewritten formula on that worksheet.
    /// </summary>
    public class FormulaEngine
    {
        /// <summary>
        /// Parsed form of one formula, built by BuildFormulaInfo and shared through the cache; Keys
        /// and SheetCols hold lowercased words from the formula, and Name and FinalFomula both
        /// return the rewritten text.
        /// </summary>
        private class FormulaInfo
        {
            private readonly string originalFormula;
            private string[] keys;
            private string[] sheetCols;
            private string finalFormula;
            /// <summary>
            /// Set for text without a leading '='; Calculate then returns the input unchanged
            /// instead of calculating it.
            /// </summary>
            public bool notNeedCalc;

            public FormulaInfo(string formula)
            {
                this.originalFormula = formula;
            }

            public string Name
            {
                get
                {
                    return this.finalFormula;
                }
            }

            public string[] Keys
            {
                get
                {
                    return this.keys;
                }
                set
                {
                    this.keys = value;
                }
            }

            public string[] SheetCols
            {
                get
                {
                    return this.sheetCols;
                }
                set
                {
                    this.sheetCols = value;
                }
            }

            public string FinalFomula
            {
                get
                {
                    return this.finalFormula;
                }
                set
                {
                    this.finalFormula = value;
                }
            }
        }

        /// <summary>
        /// Worksheets handed to one caller at a time; a caller keeps polling while the queue is
        /// empty.
        /// </summary>
        private static readonly ConcurrentQueue<Worksheet> sheetQueue = new ConcurrentQueue<Worksheet>();
        /// <summary>
        /// Keyed by the exact formula text, so formulas that differ only in case or spacing are
        /// parsed and stored separately.
        /// </summary>
        private static readonly ConcurrentDictionary<string, FormulaInfo> cacheFormula = new ConcurrentDictionary<string, FormulaInfo>();
        /// <summary>
        /// Words the parser copies unchanged instead of lowercasing them and recording them as
        /// names; matching is case-sensitive.
        /// </summary>
        private static HashSet<string> specialFormulaSet = new HashSet<string>();
        private static bool hasInit = false;
        ///  <summary>
        ///  InitFormulaEngine核心程式碼
        ///  </summary>
        ///  <param name="specialFormulaList">需要優先識別的公式名稱</param>
        ///  <param name="capacity">建立物件capacity個數</param>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public static void InitFormulaEngine(List<string> specialFormulaList = null, int capacity = 10)
        {
            if (hasInit && specialFormulaSet.Count == 0)
            {
                return;
            }

            // The Synchronized option makes concurrent callers run one after another; each call
            // that gets past the check adds its names and capacity more worksheets to what is
            // already there.
            InitSpecialFormulaList(specialFormulaList);
            InitFormulaSheet(capacity);


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitSpecialFormulaList(List<string> specialFormulaList)
        {
            if (specialFormulaList == null)
                return;

            foreach (var function in specialFormulaList)
            {
                specialFormulaSet.Add(function);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitFormulaSheet(int capacity)
        {
            Workbook preBook;
            Worksheet newSheet;
            // Each pooled sheet is the newly added sheet of its own new Workbook, so callers
            // holding different sheets never share a workbook; a capacity of zero or less adds
            // nothing.
            for (int i = 0; i < capacity; i++)
            {
                preBook = new Workbook();
                newSheet = preBook.Worksheets[preBook.Worksheets.Add(SheetType.Worksheet)];
                sheetQueue.Enqueue(newSheet);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object Calculate(string formula, IDictionary<string, object> valuesDict, bool formulaChecked = false)
        {
            // Text without a leading '=' is returned as is, unless the caller marks it as checked;
            // then it is cached as notNeedCalc and still returned unchanged.
            if (!formulaChecked && !formula.StartsWith("="))
                return formula;

            FormulaInfo formulaInfo = cacheFormula.GetOrAdd(formula, BuildFormulaInfo);
            if (formulaInfo.notNeedCalc)
            {
                return formula;
            }

            return CalculateCore(formulaInfo, valuesDict);
        }

        /// <summary>
        /// Writes every supplied value into the cell named by its key, with no filtering by parsed
        /// names, and returns the Value of the cell addressed by the given text; the finally block
        /// requeues the sheet even when an exception is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object CalcFormulaObjectOld(string a_formula, IDictionary<string, object> valuesDict)
        {
            string m_formula;

            Worksheet sheet;

            while(!sheetQueue.TryDequeue(out sheet))
            {
                Thread.Sleep(100);
            }
            try
            {
                m_formula = a_formula;
                foreach (var item in valuesDict)
                {
                    if (item.Value is Boolean)
                    {
                        sheet.Cells[item.Key].PutValue((object)(bool)item.Value);
                    }
                    else if (item.Value is decimal)
                    {
                        sheet.Cells[item.Key].PutValue((decimal)item.Value);
                    }
                    else
                    {
                        sheet.Cells[item.Key].PutValue((string)Convert.ChangeType(item.Value, typeof(string)));
                    }
                    m_formula = m_formula.Replace(item.Key, item.Key.ToLower());
                }
                return sheet.Cells[a_formula].Value;
            }
            finally
            {
                sheetQueue.Enqueue(sheet);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object CalculateWithNonGeneric(string formula, System.Collections.IDictionary valuesDict)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            foreach (var key in valuesDict.Keys)
            {
                dic.Add(key.ToString(), valuesDict[key]);
            }
            return Calculate(formula, dic);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object Calculate(string formula, params DataRow[] rowData)
        {
            if (rowData == null || rowData.Length == 0)
                throw new ArgumentException("PassinParametterError");

            Dictionary<string, object> valuesDict = new Dictionary<string, object>();
            // Only the first row is read. Each of its columns becomes an entry keyed by the column
            // name.
            DataRow firstRow = rowData[0];
            for (int i = 0; i < firstRow.Table.Columns.Count; i++)
            {
                string columnName = firstRow.Table.Columns[i].ColumnName;
                valuesDict.Add(columnName, firstRow[columnName]);
            }
            return Calculate(formula, valuesDict);
        }

        /// <summary>
        /// Precondition: the pool must hold at least one sheet, or the polling wait below never
        /// ends. The finally block requeues the sheet even when writing a value or calculating
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object CalculateCore(FormulaInfo formulaInfo, IDictionary<string, object> valuesDict)
        {
            Worksheet sheet;

            while (!sheetQueue.TryDequeue(out sheet))
            {
                Thread.Sleep(100);
            }
            try
            {
                // With more than one parsed name, the input dictionary is scanned, and an entry is
                // written only if its lowercased key is a parsed name; the cell is addressed by
                // the key in its original case. Example: "=A1+B1" gives Keys ["a1","b1"], so input
                // {"A1": 2, "C1": 3} writes 2 to A1 and skips C1.
                if (formulaInfo.Keys.Length > 1) {
                    foreach (var item in valuesDict)
                    {
                        // Parsed words are lowercased, so dictionary keys are compared in
                        // lowercase here.
                        if (!formulaInfo.Keys.Contains(item.Key.ToLower()))
                        {
                            continue;
                        }

                        if (item.Value is Boolean)
                        {
                            sheet.Cells[item.Key].PutValue((object)(bool)item.Value);
                        }
                        else if (item.Value is decimal)
                        {
                            sheet.Cells[item.Key].PutValue((decimal)item.Value);
                        }
                        else if (item.Value is int || item.Value is long || item.Value is double || item.Value is DateTime)
                        {
                            sheet.Cells[item.Key].PutValue(item.Value);
                        }
                        else
                        {
                            // Any other value is written as text.
                            sheet.Cells[item.Key].PutValue((string)Convert.ChangeType(item.Value, typeof(string)));
                        }
                    }
                } else {
                    // With zero or one parsed name, the parsed names drive the loop instead. Each
                    // name is looked up in its stored lowercase form, so an input key matches only
                    // if the dictionary's comparer treats it as equal to that text.
                    foreach (var c in formulaInfo.SheetCols)
                    {
                        if (!valuesDict.ContainsKey(c))
                            continue;
                        var item = valuesDict[c];
                        if (item is Boolean)
                        {
                            sheet.Cells[c].PutValue((object)(bool)item);
                        }
                        else if (item is decimal)
                        {
                            sheet.Cells[c].PutValue((decimal)item);
                        }
                        else if (item is int || item is long || item is double || item is DateTime)
                        {
                            sheet.Cells[c].PutValue(item);
                        }
                        else
                        {
                            // Convert.ChangeType throws InvalidCastException for a value that does
                            // not implement IConvertible.
                            sheet.Cells[c].PutValue((string)Convert.ChangeType(item, typeof(string)));
                        }
                    }
                }

                // The lowercased formula text is calculated on the sheet, and its result is
                // returned.
                return sheet.CalculateFormula(formulaInfo.Name);
            }
            finally
            {
                sheetQueue.Enqueue(sheet);
            }
        }

        /// <summary>
        /// Quoted strings are copied intact. Each word that starts with a letter is lowercased and
        /// recorded as a name unless it is a special name. Every other character is copied as is.
        /// Example: "=SUM(A1,B2)*2" with no special names gives Keys ["sum","a1","b2"] and the text
        /// "=sum(a1,b2)*2"; with "SUM" registered it gives Keys ["a1","b2"] and "=SUM(a1,b2)*2".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FormulaInfo BuildFormulaInfo(string formula)
        {
            if (!formula.StartsWith("="))
            {
                return new FormulaInfo(formula) { notNeedCalc = true };
            }

            StringBuilder formulaBuilder = new StringBuilder();
            List<string> keyList = new List<string>();
            List<string> sheetColList = new List<string>();
            for (int i = 0; i < formula.Length; i++)
            {
                // A copied '$' does not begin a word; a letter after it starts the word on the
                // next pass, so "$A1" yields "$" plus the name "a1", and "$A$1" yields "$" plus
                // "a$1".
                if (formula[i] == '$' && formula.Length > i + 2 && formula[i + 1] != '\\' && formula[i + 2] != '\\')//$和\\(後面不能有兩個\\)  表示外部的引用，不該當成自己
                {
                    formulaBuilder.Append(formula[i]);

                }
                else if (formula[i] == '"')//skip print charactor between quotation marks
                {
                    // The end index is that of the closing quote, or the formula length, which
                    // Math.Min clamps; the loop's i++ then resumes after the string. Example: in
                    // ="a\"b"&X the part "a\"b" is copied unchanged and X becomes x.
                    int end = SkipStrConstantRange(i, formula);
                    formulaBuilder.Append(formula, i, Math.Min(end + 1, formula.Length) - i);
                    i = end;
                }
                else if (Char.IsLetter(formula[i]))
                {
                    int start;
                    // After uppercasing, the scan accepts ASCII letters, digits, '_' and '$', so
                    // "A1_x$2" is one word.
                    for (start = i; i < formula.Length &&
                        (Char.ToUpper(formula[i]) >= 'A' && Char.ToUpper(formula[i]) <= 'Z'
                        || Char.ToUpper(formula[i]) >= '0' && Char.ToUpper(formula[i]) <= '9'
                        || Char.ToUpper(formula[i]) == '_' || Char.ToUpper(formula[i]) == '$');
                        i++)
                        ;

                    SaveFormulaWord(formula, start, i, keyList, sheetColList, formulaBuilder);
                    // Steps back one so that the outer loop's i++ lands on the first character
                    // after the word.
                    i--;


                }
                else
                {
                    formulaBuilder.Append(formula[i]);
                }

            }

            var result = new FormulaInfo(formula);
            result.Keys = keyList.ToArray();
            result.SheetCols = sheetColList.ToArray();
            result.FinalFomula = formulaBuilder.ToString();

            return result;
        }

        /// <summary>
        /// The duplicate check compares the word as written against lowercased entries, so only a
        /// repeat already in lowercase is skipped. "=A1+A1" therefore records "a1" twice, which
        /// gives two Keys and sends CalculateCore down its dictionary-scanning branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SaveFormulaWord(string formula, int start, int end, List<string> keyList, List<string> sheetColList, StringBuilder formulaBuilder)
        {
            string tempStr = formula.Substring(start, end - start);
            if (specialFormulaSet.Contains(tempStr) || keyList.Contains(tempStr))
            {
                formulaBuilder.Append(tempStr);
            }
            else
            {
                if (tempStr.StartsWith("$"))
                {
                    string ss = tempStr.Substring(1).ToLower();
                    if (!keyList.Contains(ss))
                        keyList.Add(ss);
                    if(!sheetColList.Contains(ss))
                        sheetColList.Add(ss);
                    formulaBuilder.Append(tempStr.Substring(1).ToLower());
                }
                else
                {
                    keyList.Add(tempStr.ToLower());
                    sheetColList.Add(tempStr.ToLower());
                    formulaBuilder.Append(tempStr.ToLower());
                }
            }
        }

        /// <summary>
        /// A backslash before a quote escapes it. The formula length is returned when nothing
        /// follows the opening quote or when an escaped quote ends the text; otherwise, reaching
        /// the end without a closing quote throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int SkipStrConstantRange(int index, string formula)
        {
            const char cQuotation = '"';
            var i = index + 1;
            for (; i < formula.Length && formula[i] != cQuotation; i++)
            {
                if (i + 1 == formula.Length) throw new ArgumentException("Dynamic Analyze Error");
                if (formula[i] == '\\' && formula[i + 1] == cQuotation)
                {
                    i++;
                }
            }
            return i;
        }
    }
}
