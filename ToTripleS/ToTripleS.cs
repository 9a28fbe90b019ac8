/*
 * Writes an XML survey description, in the sss format, beside a data file, using a fixed order of
 * calls. Initialize opens the output and writes the header elements. Each Variable call closes the
 * element left open by the one before it and opens a new one. Category calls write values into the
 * variable that is currently open. Finalize closes every element still open and then closes the
 * writer. All state is held in static fields, so only one document can be written at a time.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace ToTripleS
{
	public class ToTripleS
	{
		static string sss_file	= null;
		static FileStream fs	= null;
		static StreamWriter sw  = null;
		/// <summary>
		/// True while the current variable has an open values element that must be closed before
		/// the next variable or at the end.
		/// </summary>
		static bool xml_close_var = false;
		/// <summary>
		/// Stays true until a Variable call succeeds, so no closing variable tag is written before
		/// the first variable exists.
		/// </summary>
		static bool first_var = true;
		/// <summary>
		/// Numbers variables consecutively from 1 in the ident attribute, and is reset by
		/// Initialize.
		/// </summary>
		static int ident = 1;

		public static int Initialize(string data_filename)
		{
			//2TripleS.Initialize
			//Identification scheme: 2TripleS
			//Version: v1
			//Date: 21.02.2010 11:59:21
			//Parameters: data_filename
			//Returns 0, throws on error.

			int retval = 0;
			string survey;

			//Validate data_filename
			try
			{
				// Constructing the FileInfo only checks that the path is well formed; no file is
				// opened here.
				FileInfo fi = new FileInfo(data_filename);
			}
			catch (Exception ex)
			{
				throw new ArgumentException("2TripleS.Initialize - Invalid filename: " + ex.Message);
			}

			//Check if destination folder is writable
			try
			{
				//Create xml
				int lastslash = data_filename.LastIndexOf('\\') + 1;
				// For C:\data\poll.dat, lastslash is 8, so the output is C:\data\poll.xml and the
				// survey name is poll. A name without a dot makes Substring throw, and that error
				// is rethrown below.
				sss_file = data_filename.Substring(0, data_filename.LastIndexOf('.')) + ".xml";
				if (lastslash <= 0)
				{
					survey = data_filename.Substring(0, data_filename.LastIndexOf('.'));
				}
				else 
				{
					survey = data_filename.Substring(lastslash, data_filename.LastIndexOf('.') - lastslash);
				}
					
				fs = new FileStream(sss_file, FileMode.Create, FileAccess.Write);
				sw = new StreamWriter(fs, Encoding.GetEncoding(28591)); //ISO-8859-1 latin-1
				// The shared state is reset so that a second Initialize starts a new document
				// instead of continuing the previous one.
				xml_close_var = false;
				first_var = true;
				ident = 1;
                //Write xml

				sw.Write(@"<?xml version=""1.0"" encoding=""ISO-8859-1"" ?>");
				sw.Write(@"<sss version=""2.0"" languages=""en"" modes=""analysis"">");
				sw.Write(@"<date>" + DateTime.Now.ToShortDateString() + "</date>");
				sw.Write(@"<time>" + DateTime.Now.ToShortTimeString() + "</time>");
				sw.Write(@"<origin>ObteRia TripleS Tool, " + Environment.OSVersion.ToString() + "</origin>");
				sw.Write(@"<user>" + XMLText(Environment.UserName) + "</user>");
				sw.Write(@"<survey>");
				sw.Write(@"<name>" + XMLText(survey) + "</name>");
				// The record href points to a .csv file that has the same base path as the data
				// file.
				sw.Write(@"<record ident=""A"" format=""csv"" skip=""0"" href=""" + 
					XMLText(data_filename.Substring(0, data_filename.LastIndexOf('.'))) + @".csv"">");
				retval = 0;
			}
			catch (Exception e) 
			{
				retval = 1;
				throw new Exception("Error in 2TripleS.Initialize: " + e.Message);
			}
			return retval;
		}
		
		public static int Variable(string label, string text, string type, int column)
		{
			//2TripleS.Variable
			//Identification scheme: 2TripleS
			//Version: v1
			//Date: 21.02.2010 11:59:21
			//Parameters: label, text, type, column
			//Returns 0, throws on error.

			int retval = 0;

			if (label == null) throw new ArgumentException("2TripleS.Variable - label cannot be null");
			if (type == null) throw new ArgumentException("2TripleS.Variable - type cannot be null");
			if (column <= 0) throw new ArgumentException("2TripleS.Variable - column cannot be negativ or zero");
			if (text == null) text = label;

			try
			{
				// The previous variable can only be closed here, once it is known that a new one
				// follows. Finalize closes the last variable.
				if (first_var == false)
				{
					if (xml_close_var == true)
						sw.Write(@"</values>");
					sw.Write(@"</variable>");
				}

				sw.Write(@"<variable ident=""" + ident + @""" type=""" + type + @""">");

				sw.Write(@"<name>" + XMLText(label) + @"</name>");
				sw.Write(@"<label>" + XMLText(label));
				sw.Write(@"<text xml:lang=""en"" mode=""analysis"">" + XMLText(text) + "</text>");
				sw.Write(@"</label>");
				sw.Write(@"<position start=""" + column + @"""/>");
				// Only quantity, date and unknown types leave a values element open, and Category
				// output lands inside it. For time and character, categories would fall directly
				// inside the variable.
				switch (type)
				{
					case "quantity" : xml_close_var = true; sw.Write(@"<values>"); sw.Write(@"<range from=""-999999999"" to=""9999999999""/>"); break; 
					case "date"     : xml_close_var = true; sw.Write(@"<values>"); sw.Write(@"<range from=""19000101"" to=""21001231""/>"); break; 
					case "time"     : xml_close_var = false; break; 
					case "character": xml_close_var = false; sw.Write(@"<size>10000</size>"); break; 
					default         : xml_close_var = true; sw.Write(@"<values>"); break; 
				}

				ident++;
				retval = 0;
			}
			catch (Exception e) 
			{
				retval = 1;
				throw new Exception("Error in 2TripleS.Variable: " + e.Message);
			}
			// This flag is reached only when the writes succeed, because the catch block rethrows.
			first_var = false;
			return retval;
		}
		
		public static int Category(String name, String code)
		{
			//2TripleS.Category
			//Identification scheme: 2TripleS
			//Version: v1
			//Date: 21.02.2010 11:59:21
			//Parameters: name, code
			//Returns 0, throws on error.

			int retval = 0;

			if (name == null) throw new ArgumentException("2TripleS.Category - name cannot be null");
			if (code == null) throw new ArgumentException("2TripleS.Category - code cannot be null");

			try
			{
				// Writes into whichever variable Variable opened last. It must come after Variable
				// and before Finalize.
				sw.Write(@"<value code=""" + XMLText(code) + @""">" + XMLText(name) + @"</value>");
				retval = 0;
			}
			catch (Exception e) 
			{
				retval = 1;
				throw new Exception("Error in 2TrilpeS.Category: " + e.Message);
			}
			return retval;
		}

		public static int Finalize()
		{
			//2TripleS.Finalize
			//Identification scheme: 2TripleS
			//Version: v1
			//Date: 21.02.2010 11:59:21
			//Closes open files and returns 0.

			int retval = 0;

			// Finalize closes the last variable, if a variable was written.
			if (xml_close_var == true)
			{
				sw.Write(@"</values>");
			}
			if (first_var == false)
				sw.Write(@"</variable>");
			sw.Write(@"</record>");
			sw.Write(@"</survey>");
			sw.Write(@"</sss>");
			sw.Flush();
			// Closing the StreamWriter also closes the underlying FileStream.
			sw.Close();

			return retval;
		}

		private static String XMLText(String txt)
		{
			// Trims the text, then entity-encodes it, so " A&B " becomes "A&amp;B".
			return WebUtility.HtmlEncode(txt.Trim());
		}
	}
}
