/*
 * Reads a comma-delimited UTF-8 file into a list of rows, each a list of field strings, all inside
 * the constructor. Any exception while opening or parsing is passed to Logger, leaves IsLoaded
 * false and keeps whatever rows were read before the failure in Lines.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.FileIO;


namespace DTDashboard
{
    public class DTCsvReportFile
    {
        /// <summary>
        /// CSVに含まれる全文字列情報
        /// </summary>
        public List<List<string>> Lines { get; private set; }
        /// <summary>
        /// CSVファイルがロードできたか
        /// </summary>
        public bool IsLoaded { get; private set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filePath">なるべくフルパスで指定すること</param>
        public DTCsvReportFile(string filePath)
        {
            // Lines is never null, even when loading fails, so callers can iterate it without a
            // check but should test IsLoaded first.
            Lines = new List<List<string>>();
            IsLoaded = false;

            try
            {
                using (var parser = new TextFieldParser(filePath, System.Text.Encoding.UTF8))
                {
                    parser.TextFieldType = FieldType.Delimited;
                    parser.SetDelimiters(",");

                    while (!parser.EndOfData)
                    {
                        string[] fields = parser.ReadFields();

                        List<string> line = new List<string>();
                        for (int i = 0; i < fields.Length; i++)   
                        {
                            line.Add(fields[i]);
                        }
                        Lines.Add(line);
                    }

                    // Reached only after the loop hits end of data without throwing.
                    IsLoaded = true;
                }
            }
            catch (Exception e)
            {
                // Nothing is recorded unless Logger.Initialize has opened its writer.
                Logger.WriteLine(e.ToString());
            }
        }
    }
}
