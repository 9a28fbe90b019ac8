/*
 * Holds the state of one open Word document or PowerPoint presentation: its database, port number,
 * read-only flag, full name and save timing. Each typed constructor sets its own object and leaves
 * the other null, so callers can tell the kind by which field is set; the default constructor
 * leaves both null.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using PPoint = Microsoft.Office.Interop.PowerPoint;


namespace ORAddin
{
	/// <summary>
	/// Helper class containing a document 
	/// </summary>
	public class ObteRiaFile
	{
		public bool large_file;
		public bool ignore_close;
		public string or_database;
		public string FullName;
		public bool ReadOnly;
		public bool init_save;
		public DateTime last_saved;
		public int or_port_nr;
		public string init_name;
		public Word.Document wdDoc;
		public PPoint.Presentation ppPres; 

		public ObteRiaFile() 
		{
			wdDoc = null;
			ppPres = null;
			large_file = false;
			ignore_close = false;
			or_database = null;
			ReadOnly = false;
			FullName = null;
			init_save = false;
			// The stored time is eight seconds later than the time given, e.g. 10:00:00 is kept as
			// 10:00:08.
			last_saved = System.DateTime.Now.AddSeconds(8.0);
			or_port_nr = 6363;
			init_save = false;
			init_name = "";
		}
		public ObteRiaFile(Word.Document wdDoc, String database, DateTime last_saved, int port_nr, bool large, bool init_save, string filename) 
		{
			this.wdDoc = wdDoc;
			ppPres = null;
			large_file = large;
			ignore_close = false;
			or_database = database;
			// ReadOnly and FullName are copied once here, so later changes to the document are not
			// reflected.
			ReadOnly = wdDoc.ReadOnly;
			FullName = wdDoc.FullName;
			this.last_saved = last_saved.AddSeconds(8.0);
			or_port_nr = port_nr;
			this.init_save = init_save;
			init_name = filename;
		}

		public ObteRiaFile(PPoint.Presentation ppPres, String database, DateTime last_saved, int port_nr, bool large, bool init_save, string filename) 
		{
			try
			{
				this.ppPres = ppPres;
				wdDoc = null;
				large_file = large;
				ignore_close = false;
				or_database = database;
				// Any tri-state value other than msoFalse, including msoTrue, counts as read-only.
				ReadOnly = (ppPres.ReadOnly != Microsoft.Office.Core.MsoTriState.msoFalse);
				FullName = ppPres.FullName;
				this.last_saved = last_saved.AddSeconds(8.0);
				or_port_nr = port_nr;
				this.init_save = init_save;
				init_name = filename;
			} 
			catch(Exception e)
			{
				// Three separate message boxes appear before the rethrow, which keeps the original
				// exception for the caller.
				System.Windows.Forms.MessageBox.Show(e.StackTrace);
				System.Windows.Forms.MessageBox.Show(e.Message);
				System.Windows.Forms.MessageBox.Show(e.Source);
				throw;
			}
		}
	}

}
