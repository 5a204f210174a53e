using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TelreRo.Common.Csv
{
    /// <summary>
    /// Reads comma-separated values (RFC 4180: fields in double quotes may hold commas, doubled quotes and
    /// line breaks) and keeps the records it has read, so that the file can be read again from the start.
    /// Empty lines are skipped. With headers, the first record is the header row and is not returned.
    /// </summary>
    public class CachedCsvReader : IDisposable
    {
        private const char Delimiter = ',';
        private const char Quote = '"';

        /// <summary>
        /// Null after Dispose.
        /// </summary>
        private TextReader reader;
        private readonly List<string[]> records = new List<string[]>();
        /// <summary>
        /// -1 until the header row or, without headers, the first record sets it. Every record is
        /// then read against this count.
        /// </summary>
        private int fieldCount = -1;
        /// <summary>
        /// -1 is before the first record; records.Count is past the last one.
        /// </summary>
        private int currentIndex = -1;
        private bool endOfData;

        public CachedCsvReader(TextReader reader, bool hasHeaders)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            this.reader = reader;
            if (hasHeaders)
            {
                // The header row is not cached, so MoveToStart never returns it.
                string[] headers = parseRecord();
                if (headers != null)
                    fieldCount = headers.Length;
            }
        }

        /// <summary>
        /// Gets the field of the current record. Fields missing at the end of a short record are empty.
        /// </summary>
        public string this[int field]
        {
            get
            {
                if (currentIndex < 0 || currentIndex >= records.Count)
                    throw new InvalidOperationException("There is no current record: call ReadNextRecord first.");
                // Example: with 3 fields, the record "a,b" gives "" for field 2, and a fourth
                // field in a longer record cannot be reached.
                if (field < 0 || field >= fieldCount)
                    throw new ArgumentOutOfRangeException("field", field, "The record has " + fieldCount + " fields.");

                string[] record = records[currentIndex];
                return field < record.Length ? record[field] : string.Empty;
            }
        }

        /// <summary>
        /// Moves before the first record: the next ReadNextRecord reads the first record again.
        /// </summary>
        public void MoveToStart()
        {
            currentIndex = -1;
        }

        /// <summary>
        /// Advances to the next record.
        /// </summary>
        /// <returns>false when there are no more records.</returns>
        public bool ReadNextRecord()
        {
            // Records already cached are served before the reader is read further.
            if (currentIndex + 1 < records.Count || readIntoCache())
            {
                currentIndex++;
                return true;
            }
            // Parks past the end, so the indexer throws until MoveToStart.
            currentIndex = records.Count;
            return false;
        }

        /// <summary>
        /// Gets the distinct values of a field over all records, in the order they first appear.
        /// The current record stays where it is.
        /// </summary>
        public ArrayList GetDistinctValues(int field)
        {
            // Reads all remaining input into the cache. currentIndex is not touched.
            while (readIntoCache())
            {
            }
            // With no records at all, fieldCount is still -1 and any field from 0 up returns an
            // empty list.
            if (field < 0 || (fieldCount >= 0 && field >= fieldCount))
                throw new ArgumentOutOfRangeException("field", field, "The records have " + fieldCount + " fields.");

            ArrayList values = new ArrayList();
            // Ordinal comparison, so "A" and "a" are two values.
            Dictionary<string, bool> seen = new Dictionary<string, bool>(StringComparer.Ordinal);
            foreach (string[] record in records)
            {
                string value = field < record.Length ? record[field] : string.Empty;
                if (!seen.ContainsKey(value))
                {
                    seen.Add(value, true);
                    values.Add(value);
                }
            }
            return values;
        }

        public void Dispose()
        {
            // Cached records stay readable after Dispose. Reading further from the input throws
            // ObjectDisposedException unless the end was already reached.
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }

        /// <summary>
        /// Reads one more record from the reader into the cache.
        /// </summary>
        private bool readIntoCache()
        {
            if (endOfData)
                return false;

            string[] record = parseRecord();
            if (record == null)
                return false;

            if (fieldCount < 0)
                fieldCount = record.Length;
            records.Add(record);
            return true;
        }

        /// <summary>
        /// Parses the next non-empty record, or returns null at the end of the data.
        /// </summary>
        private string[] parseRecord()
        {
            if (endOfData)
                return null;
            if (reader == null)
                throw new ObjectDisposedException(GetType().Name);

            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool inQuotes = false;
            bool fieldStarted = false;

            while (true)
            {
                int c = reader.Read();
                if (c == -1)
                {
                    endOfData = true;
                    // A last line without a line break still yields its record: "a," at the end
                    // gives ["a", ""].
                    if (fields.Count == 0 && !fieldStarted)
                        return null;
                    fields.Add(field.ToString());
                    return fields.ToArray();
                }

                char ch = (char)c;
                if (inQuotes)
                {
                    if (ch == Quote)
                    {
                        // Inside quotes a doubled quote is one literal quote: "a""b" gives a"b.
                        if (reader.Peek() == Quote)
                        {
                            reader.Read();
                            field.Append(Quote);
                        }
                        else
                        {
                            // Text after the closing quote is appended as is: "ab"c gives abc.
                            inQuotes = false;
                        }
                    }
                    else
                    {
                        field.Append(ch);
                    }
                }
                else if (ch == Quote && field.Length == 0)
                {
                    // A quote opens a quoted field only as the first character of the field.
                    // Elsewhere it is literal: a"b stays a"b.
                    inQuotes = true;
                    fieldStarted = true;
                }
                else if (ch == Delimiter)
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                    // Marks the line as not empty, so a line holding just "," gives two empty
                    // fields instead of being skipped.
                    fieldStarted = true;
                }
                else if (ch == '\r' || ch == '\n')
                {
                    // CRLF counts as one line break. A lone CR or LF also ends the record.
                    if (ch == '\r' && reader.Peek() == '\n')
                        reader.Read();

                    // A line with no characters is skipped. A line holding only "" yields one
                    // empty field.
                    if (fields.Count == 0 && !fieldStarted)
                        continue; // empty line
                    fields.Add(field.ToString());
                    return fields.ToArray();
                }
                else
                {
                    field.Append(ch);
                    fieldStarted = true;
                }
            }
        }
    }
}
