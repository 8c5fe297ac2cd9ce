/*
 * Splits lines of delimited text into fields, one row per ReadFields call, reusing the caller's
 * list. The parsing helpers share the current line and position, and may pull more lines from the
 * reader when a quoted field runs past the end of a line.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed class CsvRowReader : CharBuffer, IDisposable
{

  private TextReader reader;

  private string line;

  private int position;

  /// <summary>
  /// Chooses what a zero-length line becomes: one empty field, a skipped line, an empty row, or the
  /// end of the data.
  /// </summary>
  private ReadFlags nl;

  public CsvRowReader(TextReader input, ReadFlags nl = ReadFlags.EmptyRow)
  {
    reader = input;
    this.nl = nl;
  }

  public CsvRowReader(string file, ReadFlags nl = ReadFlags.EmptyRow)
  {
    reader = new System.IO.StreamReader(file);
    this.nl = nl;
  }

  public bool ReadFields(List<string> fields)
  {
    if (fields == null)
      throw new ArgumentNullException("fields");
    while (true)
    {
      line = reader.ReadLine();
      position = 0;
      if (line == null)
        return false;
      if (line.Length == 0)
      {
        switch (nl)
        {
          case ReadFlags.EmptyField:
            break;
          case ReadFlags.SkipEmpty:
            continue;
          case ReadFlags.EmptyRow:
            fields.Clear();
            return true;
          case ReadFlags.StopAtEmpty:
            return false;
        }
      }
      break;
    }
    int count = 0;
    string item;
    do
    {
      // A field that starts with the GetSecondChar character is parsed as quoted; at or past the
      // line end it yields an empty field, so a trailing delimiter adds one last empty field.
      item = ((position >= line.Length || line[position] != GetSecondChar()) ? GetSimpleField() : GetQuotedField());
      if (count < fields.Count)
        fields[count] = item;
      else
        fields.Add(item);
      count++;
      // line is null when a quoted field reached the end of input; otherwise step over the
      // delimiter.
      if (line != null)
      {
        if (position == line.Length)
          break;
        position++;
      }
      else
        break;
    }
    while (true);
    if (count < fields.Count)
      fields.RemoveRange(count, fields.Count - count);
    return true;
  }

  private string GetQuotedField()
  {
    position++;
    System.Text.StringBuilder sb = new System.Text.StringBuilder();
    while (true)
    {
      if (position == line.Length)
      {
        line = reader.ReadLine();
        position = 0;
        if (line == null)
          return sb.ToString();
        sb.Append(Environment.NewLine);
        continue;
      }
      if (line[position] == GetSecondChar())
      {
        var nextPos = position + 1;
        // A doubled GetSecondChar is an escaped literal; a single one closes the field.
        if (nextPos >= line.Length || line[nextPos] != GetSecondChar())
          break;
        position++;
      }
      sb.Append(line[position++]);
    }
    if (position < line.Length)
    {
      position++;
      sb.Append(GetSimpleField());
    }
    return sb.ToString();
  }

  private string GetSimpleField()
  {
    int start = position;
    position = line.IndexOf(GetFirstChar(), position);
    if (position == -1)
      position = line.Length;
    if (position > start)
      return line.Substring(start, position - start);
    return string.Empty;
  }

  public void Dispose()
  {
    reader.Dispose();
  }
}
