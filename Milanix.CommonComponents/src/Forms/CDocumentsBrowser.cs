/*
 * A WinForms user control that lists in-memory Document objects by name and attach date, and lets
 * the user add files from disk, view or edit a document through a temp file, open it with a chosen
 * program, save a copy, and delete documents. The control keeps its own DocumentsCollection and
 * links each list row to its document only through the Guid stored in the row's Tag, so every
 * action looks the document up by that Guid. Storage is left to subscribers: AddDocument can
 * cancel an add, EditDocument is raised with Load before a body is written out and with Save after
 * edits are read back, and RemoveDocuments returns which Guids were actually removed.
 * ValidateButtons enables the menu and toolbar items from the selection count and the ReadOnly
 * flag, and all event wiring happens in OnLoad.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Milanix.CommonComponents.Forms
{
	public class CDocumentsBrowser :
		System.Windows.Forms.UserControl
	{
		/// <summary>
		/// When true, ValidateButtons turns off adding, editing and deleting but keeps browse,
		/// open-with and save-as on, and activating a row only browses.
		/// </summary>
		private bool readOnly = false;
		private ContextMenuStrip contextMenu0;
		private ToolStripMenuItem addCMSI;
		private ToolStripMenuItem editCMSI;
		private ToolStripSeparator separator0CMSI;
		private ToolStripMenuItem deleteCMSI;
		private ToolStripMenuItem fromVolumeCMSI;
		private ToolStripMenuItem fromScannerCMSI;
		private ToolStripMenuItem fromEmailClientCMSI;
		/// <summary>
		/// Backing store for the rows; list items hold just the document Id in Tag, so each action
		/// maps a row back here with Find.
		/// </summary>
		private DocumentsCollection documents = new DocumentsCollection();
		private CToolStrip toolStrip0;
		private ToolStripSplitButton addTSI;
		private ToolStripButton editTSI;
		private ToolStripButton deleteTSI;
		private ToolStripMenuItem fromVolumeTSMI;
		private ToolStripMenuItem fromScanerTSMI;
		private ToolStripMenuItem fromEmailClientTSMI;
		private ToolStripMenuItem browseCMSI;
		private ToolStripSeparator separator1CMSI;
		private ToolStripMenuItem selectAllCMSI;
		private ToolStripButton browseTSI;
		public CListView documentsList;
		private ToolStripMenuItem openWithCMSI;
		private ToolStripMenuItem saveAsCMSI;
		private IContainer components = null;

		public event AddDocumentEventHandler AddDocument;

		public event EditDocumentEventHandler EditDocument;

		public event RemoveDocumentsEventHandler RemoveDocuments;

		/// <summary>
		/// Static, so one subscription receives edits from every instance of the control; both are
		/// raised only when editing with change saving, never when browsing.
		/// </summary>
		public static event AfterDocumentEditEventHandler
			AfterDocumentEdit;

		public static event BeforeDocumentEditEventHandler
			BeforeDocumentEdit;

		public CDocumentsBrowser()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The two columns are created here rather than in the designer, and
		/// OnDocumentsListSizeChanged indexes Columns[0] and Columns[1], so the explicit resize
		/// call below must stay after the columns are added.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			documentsList.Columns.Add("Dokument");
			documentsList.Columns.Add("Dodano");

			fromVolumeTSMI.Click += delegate(object sender, EventArgs args)
			{
				OnAddClick();
			};

			fromVolumeCMSI.Click += delegate(object sender, EventArgs args)
			{
				OnAddClick();
			};

			editTSI.Click += delegate(object sender, EventArgs args)
			{
				OnEditClick(true);
			};

			editCMSI.Click += delegate(object sender, EventArgs args)
			{
				OnEditClick(true);
			};

			browseTSI.Click += delegate(object sender, EventArgs args)
			{
				OnEditClick(false);
			};

			browseCMSI.Click += delegate(object sender, EventArgs args)
			{
				OnEditClick(false);
			};

			openWithCMSI.Click += delegate(object sender, EventArgs args)
			{
				OnOpenWithClick();
			};

			saveAsCMSI.Click += delegate(object sender, EventArgs args)
			{
				SaveAsClick();
			};

			deleteTSI.Click += delegate(object sender, EventArgs args)
			{
				OnDeleteClick();
			};

			deleteCMSI.Click += delegate(object sender, EventArgs args)
			{
				OnDeleteClick();
			};

			documentsList.SizeChanged += delegate(object sender, EventArgs args)
			{
				OnDocumentsListSizeChanged();
			};

			documentsList.SelectedIndexChanged += delegate(object sender, EventArgs args)
			{
				ValidateButtons();
			};

			// In read-only mode activating an item only shows the document, as browse does.
			documentsList.ItemActivate += delegate(object sender, EventArgs args)
			{
				OnEditClick(!readOnly);
			};

			contextMenu0.Opening += delegate(object sender,
				CancelEventArgs args)
			{
				ValidateButtons();
			};

			selectAllCMSI.Click += delegate(object sender, EventArgs args)
			{
				foreach (ListViewItem item in documentsList.Items)
				{
					item.Selected = true;
				}
			};

			OnDocumentsListSizeChanged();
			
			ValidateButtons();

			// Initial order is by the first column, the document name, ascending.
			documentsList.LVColumnSorter.Order = SortOrder.Ascending;
			documentsList.LVColumnSorter.SortColumn = 0;
			documentsList.Sort();
		}

		/// <summary>
		/// Each selected file is read whole into a new Document, offered to AddDocument, then
		/// appended to documents and shown as a selected, visible row. A failure on one file is
		/// logged and shown, and the loop goes on with the next file.
		/// </summary>
		private void OnAddClick()
		{
			OpenFileDialog dialog = new OpenFileDialog();

			dialog.CheckFileExists = true;
			dialog.Multiselect = true;
			dialog.Title = "Wskarz pliki dokumentów, które chcesz dodać do bazy danych.";

			if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
			{
				this.ActiveControl = documentsList;
			}
			else
			{
				foreach (string fileName in dialog.FileNames)
				{
					try
					{
						FileInfo fileInfo = new FileInfo(fileName);
						// Read access only, shared with any program that holds the file open,
						// so a read-only file or one open elsewhere can still be added.
						FileStream inputFileStream = new FileStream(fileName,
							FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
						Document document = new Document(fileInfo.Name);

						try
						{
							// The body is sized to the file length and filled with a single Read
							// call.
							document.Body = new byte[inputFileStream.Length];
							
							inputFileStream.Read(document.Body, 0,
								document.Body.Length);
						}
						catch
						{
							throw;
						}
						finally
						{
							inputFileStream.Close();
						}

						// A cancelled add leaves the document out of both the collection and the
						// list.
						if (AddDocument != null)
						{
							AddDocumentEventArgs eventArgs =
								new AddDocumentEventArgs(document);

							this.AddDocument(this, eventArgs);

							if (eventArgs.Cancel)
							{
								continue;
							}
						}

						documents.Add(document);

						ListViewItem item = documentsList.Items.Add(
							document.Name);

						// Uses the default DateTime format, date and time, while
						// RefreshDocumentsList writes only yyyy-MM-dd, so rows can look different
						// until the next refresh.
						item.SubItems.Add(document.AttachDate.ToString());
						item.Tag = document.Id;
						documentsList.MultiSelect = false;
						item.Selected = true;
						item.EnsureVisible();
						documentsList.MultiSelect = true;
					}
					catch (Exception ex)
					{
						// A fresh Guid as key means adding the note never collides with a key
						// already in ex.Data.
						ex.Data.Add(Guid.NewGuid(),
							"Nie można dodać dokumentu do bazy danych.");

						ExceptionHandler.Handle(ex, true);

						MessageBox.Show(this, "Nie było możliwe dodanie " +
							"dokumentu '" + fileName + "' do bazy danych." +
							"\r\n(" + ex.Message + ")\r\n\r\nZajrzyj do dziennika zdarzeń " +
							"aby dowiedzieć się więcej...", "Uwaga:",
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					}
				}

				this.ActiveControl = this.documentsList;
			}

			dialog.Dispose();
		}

		/// <summary>
		/// Same as OnEditClick(false): view without reading changes back.
		/// </summary>
		private void OnEditClick()
		{
			OnEditClick(false);
		}

		/// <summary>
		/// Acts only when exactly one row is selected. Order: BeforeDocumentEdit (saving only) may
		/// cancel; EditDocument with Load may cancel; the body goes to a temp file that the shell
		/// opens and the method waits on; when saving, the file is read back and EditDocument with
		/// Save is raised; finally the body is emptied and the temp file deleted.
		/// </summary>
		private void OnEditClick(bool pWithChangeSaving)
		{
			if (documentsList.SelectedItems.Count != 1)
			{
				this.ActiveControl = documentsList;
			}
			else
			{
				// Rows added by this control always carry a Guid in Tag, which this cast relies
				// on.
				Guid documentId = (Guid)documentsList.SelectedItems[0].Tag;
				int index = documents.Find(documentId);

				// A row whose Guid is no longer in documents only returns focus to the list.
				if (index < 0)
				{
					this.ActiveControl = documentsList;
				}
				else
				{
					Document document = documents[index];
					string tempFileName;

					if (BeforeDocumentEdit != null && pWithChangeSaving)
					{
						BeforeDocumentEditEventArgs eventArgs =
							new BeforeDocumentEditEventArgs(document);

						BeforeDocumentEdit(this, eventArgs);

						if (eventArgs.Cancel)
						{
							this.ActiveControl = documentsList;

							return;
						}
					}
																				
					// The temp file is written from document.Body as it stands after this event,
					// and a cancel here stops before any file is created.
					if (EditDocument != null)
					{
						EditDocumentEventArgs eventArgs =
							new EditDocumentEventArgs(ref document, EditActions.Load);

						this.EditDocument(this, eventArgs);

						if (eventArgs.Cancel)
						{
							this.ActiveControl = this.documentsList;

							return;
						}
					}
					
					// Temp path, then the Guid's 32 hex digits with hyphens removed, then the
					// document name, e.g. "3f2a…c9report.pdf"; keeping the name at the end keeps
					// its extension, which the shell uses to choose the program.
					tempFileName = System.IO.Path.GetTempPath() +
							Guid.NewGuid().ToString().Replace("-", "") +
							document.Name;

					try
					{
						using (FileStream outputFileStream = 
									System.IO.File.Create(tempFileName))
						{
							try
							{
								outputFileStream.Write(document.Body, 0,
									document.Body.Length);
							}
							catch
							{
								throw;
							}
							finally
							{
								outputFileStream.Close();
							}
						}
						
						// The shell opens the temp file with the program registered for its
						// extension. Messages are pumped until that program exits, so the form
						// keeps repainting while the user works in the other program. When the
						// shell hands the file to a program already running, no process is
						// returned and there is nothing to wait for.
						using (Process process = Process.Start(tempFileName))
						{
							while(process != null && !process.HasExited)
							{
								Application.DoEvents();
							}
						}

						// The whole temp file replaces Body before the Save event, so the
						// subscriber sees the edited bytes.
						if (pWithChangeSaving)
						{
							using (FileStream inputFileStream = new FileStream(tempFileName,
									   FileMode.Open))
							{
								document.Body = new byte[inputFileStream.Length];

								inputFileStream.Read(document.Body, 0,
									document.Body.Length);
							}
					
							if (this.EditDocument != null)
							{
								this.EditDocument(this,
									new EditDocumentEventArgs(ref document, EditActions.Save));
							}
						}

						// From here Body stays empty until a later Load event supplies it again;
						// the temp file is removed in browse mode too.
						document.Body = new byte[0];
						System.IO.File.Delete(tempFileName);
					}
					catch (Exception ex)
					{
						ex.Data.Add(Guid.NewGuid(),
							"Nie można edytować dokumentu zawartego w bazie danych.");

						ExceptionHandler.Handle(ex, true);

						MessageBox.Show(this, "Nie była możliwa edycja " +
							"dokumentu '" + tempFileName + "'.\r\n(" + ex.Message + ")" +
							"\r\n\r\nZajrzyj do dziennika zdarzeń " +
							"aby dowiedzieć się więcej...", "Uwaga:",
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					}
					finally
					{
						// Runs in finally, so once the temp-file step has begun, AfterDocumentEdit
						// is raised even after an error; the earlier early returns never reach it.
						if (AfterDocumentEdit != null && pWithChangeSaving)
						{
							AfterDocumentEdit(this, document);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Same single-selection lookup and Load event as editing, then the temp file is handed to
		/// ShellHelper.OpenAs with the owning form's handle. It does not wait, read changes back,
		/// clear Body or delete the temp file.
		/// </summary>
		private void OnOpenWithClick()
		{
			if (documentsList.SelectedItems.Count != 1)
			{
				ActiveControl = documentsList;
			}
			else
			{
				Guid documentId = (Guid)documentsList.SelectedItems[0].Tag;
				int index = documents.Find(documentId);

				if (index < 0)
				{
					ActiveControl = documentsList;
				}
				else
				{
					Document document = documents[index];
					string tempFileName;
					
					if (EditDocument != null)
					{
						EditDocumentEventArgs eventArgs =
							new EditDocumentEventArgs(ref document, EditActions.Load);
						
						this.EditDocument(this, eventArgs);
						
						if (eventArgs.Cancel)
						{
							this.ActiveControl = this.documentsList;
							
							return;
						}
					}
					
					tempFileName = System.IO.Path.GetTempPath() +
						Guid.NewGuid().ToString().Replace("-", "") +
						document.Name;
					
					try
					{
						using (FileStream outputFileStream = 
							System.IO.File.Create(tempFileName))
						{
							try
							{
								outputFileStream.Write(document.Body, 0,
									document.Body.Length);
							}
							catch
							{
								throw;
							}
							finally
							{
								outputFileStream.Close();
							}
						}
						
						ShellHelper.OpenAs(FindForm().Handle, tempFileName);
					}
					catch (Exception ex)
					{
						ex.Data.Add(Guid.NewGuid(),
							"Nie można otworzyć dokumentu z wybraną aopikacją.");

						ExceptionHandler.Handle(ex, true);

						MessageBox.Show(this, "Nie można otworzyć dokumentu " +
							"'" + tempFileName + "' z wybraną aplikacją.\r\n(" + ex.Message + ")" +
							"\r\n\r\nZajrzyj do dziennika zdarzeń " +
							"aby dowiedzieć się więcej...", "Uwaga:",
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					}
				}
			}
		}
			
		/// <summary>
		/// Copies the single selected document's body, after the Load event, to a path the user
		/// picks; the dialog starts in the Personal folder with the document name filled in.
		/// Closing the dialog without OK writes nothing, and File.Create replaces an existing file
		/// at that path.
		/// </summary>
		private void SaveAsClick()
		{
			if (documentsList.SelectedItems.Count != 1)
			{
				ActiveControl = documentsList;
			}
			else
			{
				Guid documentId = (Guid)documentsList.SelectedItems[0].Tag;
				int index = documents.Find(documentId);

				if (index < 0)
				{
					ActiveControl = documentsList;
				}
				else
				{
					Document document = documents[index];
					
					if (EditDocument != null)
					{
						EditDocumentEventArgs eventArgs =
							new EditDocumentEventArgs(ref document, EditActions.Load);
						
						this.EditDocument(this, eventArgs);
						
						if (eventArgs.Cancel)
						{
							this.ActiveControl = this.documentsList;
							
							return;
						}
					}

					try
					{
						using (SaveFileDialog dialog = new SaveFileDialog())
						{
							dialog.FileName = document.Name;
							dialog.InitialDirectory =
								Environment.GetFolderPath(Environment.SpecialFolder.Personal);
							dialog.Title = "Zapisz jako...";
							
							if (dialog.ShowDialog(this) == DialogResult.OK)
							{
								using (FileStream outputFileStream =
									System.IO.File.Create(dialog.FileName))
								{
									try
									{
										outputFileStream.Write(document.Body, 0,
											document.Body.Length);
									}
									catch
									{
										throw;
									}
									finally
									{
										outputFileStream.Close();
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						ex.Data.Add(Guid.NewGuid(),
							"Nie można zapisać dokumentu");
						
						ExceptionHandler.Handle(ex, true);
						
						MessageBox.Show(this, "Nie było możliwe zapisanie dokumentu'." +
							"\r\n(" + ex.Message + ")" +
							"\r\n\r\nZajrzyj do dziennika zdarzeń " +
							"aby dowiedzieć się więcej...", "Uwaga:",
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					}
				}
			}
		}

		/// <summary>
		/// Above 145 px the date column gets a fixed 125 and the name column the rest minus 145,
		/// leaving 20 px spare; e.g. 530 gives 385 and 125. At 145 or less both get half, e.g. 120
		/// gives 60 and 60.
		/// </summary>
		private void OnDocumentsListSizeChanged()
		{
			if (documentsList.Width > 145)
			{
				documentsList.Columns[0].Width = documentsList.Width - 145;
				documentsList.Columns[1].Width = 125;
			}
			else
			{
				documentsList.Columns[0].Width = documentsList.Width/2;
				documentsList.Columns[1].Width = documentsList.Width/2;
			}
		}

		/// <summary>
		/// After a confirmation that defaults to No, all selected Guids go to RemoveDocuments, and
		/// only the Guids it hands back are removed from documents and from the list. With no
		/// subscriber nothing is removed.
		/// </summary>
		private void OnDeleteClick()
		{
			Collection<Guid> guids = new Collection<Guid>();

			if (MessageBox.Show(this.FindForm(), "Czy na pewno chcesz usunąć wybrane dokumenty?",
				"Odpowiedz na pytanie:", MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) !=
				DialogResult.Yes)
			{
				ActiveControl = documentsList;
			}
			else
			{
				foreach (ListViewItem item in documentsList.SelectedItems)
				{
					guids.Add((Guid)item.Tag);
				}

				Collection<Guid> removedGuids;

				if (RemoveDocuments != null)
				{
					RemoveDocuments(this, guids, out removedGuids);
				}
				else
				{
					removedGuids = new Collection<Guid>();
				}

				foreach (Guid guid in removedGuids)
				{
					int index = documents.Find(guid);

					if (index >= 0)
					{
						documents.RemoveAt(index);
					}
				}

				// Walking backwards keeps RemoveAt from shifting rows that have not been checked
				// yet.
				for (int cnt = documentsList.Items.Count - 1;
					 cnt >= 0; cnt--)
				{
					Guid guid = (Guid)documentsList.Items[cnt].Tag;

					if (removedGuids.Contains(guid))
					{
						documentsList.Items.RemoveAt(cnt);
					}
				}

				this.ActiveControl = documentsList;
			}
		}

		/// <summary>
		/// Rebuilds every row from documents; needed after Documents is changed from outside, since
		/// the list is not bound to it. Dates are shown as yyyy-MM-dd.
		/// </summary>
		public void RefreshDocumentsList()
		{
			documentsList.Items.Clear();

			documentsList.BeginUpdate();

			foreach (Document document in documents)
			{
				ListViewItem item = documentsList.Items.Add(document.Name);

				item.SubItems.Add(document.AttachDate.ToString("yyyy-MM-dd"));
				item.Tag = document.Id;
			}

			this.documentsList.EndUpdate();

			ValidateButtons();
		}

		/// <summary>
		/// Scanner and e-mail items are disabled in every branch. Outside read-only mode adding is
		/// always on, browse, open-with, save-as and edit need exactly one selected row, and delete
		/// needs one or more.
		/// </summary>
		private void ValidateButtons()
		{
			if (readOnly)
			{
				fromVolumeTSMI.Enabled = false;
				fromVolumeCMSI.Enabled = false;
				fromScanerTSMI.Enabled = false;
				fromScannerCMSI.Enabled = false;
				fromEmailClientTSMI.Enabled = false;
				fromEmailClientCMSI.Enabled = false;
				browseTSI.Enabled = true;
				browseCMSI.Enabled = true;
				saveAsCMSI.Enabled = true;
				openWithCMSI.Enabled = true;
				editTSI.Enabled = false;
				editCMSI.Enabled = false;
				deleteTSI.Enabled = false;
				deleteCMSI.Enabled = false;
			}
			else
			{
				if (documentsList.SelectedItems.Count == 0)
				{
					fromVolumeTSMI.Enabled = true;
					fromVolumeCMSI.Enabled = true;
					fromScanerTSMI.Enabled = false;
					fromScannerCMSI.Enabled = false;
					fromEmailClientTSMI.Enabled = false;
					fromEmailClientCMSI.Enabled = false;
					browseTSI.Enabled = false;
					browseCMSI.Enabled = false;
					saveAsCMSI.Enabled = false;
					openWithCMSI.Enabled = false;
					editTSI.Enabled = false;
					editCMSI.Enabled = false;
					deleteTSI.Enabled = false;
					deleteCMSI.Enabled = false;
				}
				else if (documentsList.SelectedItems.Count == 1)
				{
					fromVolumeTSMI.Enabled = true;
					fromVolumeCMSI.Enabled = true;
					fromScanerTSMI.Enabled = false;
					fromScannerCMSI.Enabled = false;
					fromEmailClientTSMI.Enabled = false;
					fromEmailClientCMSI.Enabled = false;
					browseTSI.Enabled = true;
					browseCMSI.Enabled = true;
					openWithCMSI.Enabled = true;
					saveAsCMSI.Enabled = true;
					editTSI.Enabled = true;
					editCMSI.Enabled = true;
					deleteTSI.Enabled = true;
					deleteCMSI.Enabled = true;
				}
				else
				{
					fromVolumeTSMI.Enabled = true;
					fromVolumeCMSI.Enabled = true;
					fromScanerTSMI.Enabled = false;
					fromScannerCMSI.Enabled = false;
					fromEmailClientTSMI.Enabled = false;
					fromEmailClientCMSI.Enabled = false;
					browseTSI.Enabled = false;
					browseCMSI.Enabled = false;
					openWithCMSI.Enabled = false;
					saveAsCMSI.Enabled = false;
					editTSI.Enabled = false;
					editCMSI.Enabled = false;
					deleteTSI.Enabled = true;
					deleteCMSI.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Returns the live collection, not a copy; additions or removals made through it appear
		/// only after RefreshDocumentsList.
		/// </summary>
		public Collection<Document> Documents
		{
			get { return documents; }
		}

		/// <summary>
		/// In design mode only the flag is stored and the buttons are left as they are.
		/// </summary>
		public bool ReadOnly
		{
			get { return readOnly; }
			set
			{
				readOnly = value;
				
				if (!this.DesignMode)
				{
					ValidateButtons();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDocumentsBrowser));
			this.contextMenu0 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addCMSI = new System.Windows.Forms.ToolStripMenuItem();
			this.fromVolumeCMSI = new System.Windows.Forms.ToolStripMenuItem();
			this.fromScannerCMSI = new System.Windows.Forms.ToolStripMenuItem();
			this.fromEmailClientCMSI = new System.Windows.Forms.ToolStripMenuItem();
			this.browseCMSI = new System.Windows.Forms.ToolStripMenuItem();
			this.openWithCMSI = new System.Windows.Forms.ToolStripMenuItem();
			this.editCMSI = new System.Windows.Forms.ToolStripMenuItem();
			this.separator0CMSI = new System.Windows.Forms.ToolStripSeparator();
			this.deleteCMSI = new System.Windows.Forms.ToolStripMenuItem();
			this.separator1CMSI = new System.Windows.Forms.ToolStripSeparator();
			this.selectAllCMSI = new System.Windows.Forms.ToolStripMenuItem();
			this.documentsList = new CListView();
			this.toolStrip0 = new CToolStrip();
			this.addTSI = new System.Windows.Forms.ToolStripSplitButton();
			this.fromVolumeTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this.fromScanerTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this.fromEmailClientTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this.browseTSI = new System.Windows.Forms.ToolStripButton();
			this.editTSI = new System.Windows.Forms.ToolStripButton();
			this.deleteTSI = new System.Windows.Forms.ToolStripButton();
			this.saveAsCMSI = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenu0.SuspendLayout();
			this.toolStrip0.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenu0
			// 
			this.contextMenu0.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addCMSI,
            this.browseCMSI,
            this.saveAsCMSI,
            this.openWithCMSI,
            this.editCMSI,
            this.separator0CMSI,
            this.deleteCMSI,
            this.separator1CMSI,
            this.selectAllCMSI});
			this.contextMenu0.Name = "ContextMenu";
			this.contextMenu0.Size = new System.Drawing.Size(228, 170);
			// 
			// addCMSI
			// 
			this.addCMSI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromVolumeCMSI,
            this.fromScannerCMSI,
            this.fromEmailClientCMSI});
			this.addCMSI.Name = "addCMSI";
			this.addCMSI.Size = new System.Drawing.Size(227, 22);
			this.addCMSI.Text = "Dodaj dokument";
			// 
			// fromVolumeCMSI
			// 
			this.fromVolumeCMSI.Name = "fromVolumeCMSI";
			this.fromVolumeCMSI.Size = new System.Drawing.Size(218, 22);
			this.fromVolumeCMSI.Text = "Dokument z dysku lub sieci";
			// 
			// fromScannerCMSI
			// 
			this.fromScannerCMSI.Name = "fromScannerCMSI";
			this.fromScannerCMSI.Size = new System.Drawing.Size(218, 22);
			this.fromScannerCMSI.Text = "Skanuj";
			// 
			// fromEmailClientCMSI
			// 
			this.fromEmailClientCMSI.Name = "fromEmailClientCMSI";
			this.fromEmailClientCMSI.Size = new System.Drawing.Size(218, 22);
			this.fromEmailClientCMSI.Text = "Wiadomość email";
			// 
			// browseCMSI
			// 
			this.browseCMSI.Enabled = false;
			this.browseCMSI.Name = "browseCMSI";
			this.browseCMSI.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
			this.browseCMSI.Size = new System.Drawing.Size(227, 22);
			this.browseCMSI.Text = "Przeglądaj dokument";
			// 
			// openWithCMSI
			// 
			this.openWithCMSI.Enabled = false;
			this.openWithCMSI.Name = "openWithCMSI";
			this.openWithCMSI.Size = new System.Drawing.Size(227, 22);
			this.openWithCMSI.Text = "Otwórz dokument z...";
			// 
			// editCMSI
			// 
			this.editCMSI.Enabled = false;
			this.editCMSI.Name = "editCMSI";
			this.editCMSI.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E;
			this.editCMSI.Size = new System.Drawing.Size(227, 22);
			this.editCMSI.Text = "Edytuj dokument";
			// 
			// separator0CMSI
			// 
			this.separator0CMSI.Name = "separator0CMSI";
			this.separator0CMSI.Size = new System.Drawing.Size(224, 6);
			// 
			// deleteCMSI
			// 
			this.deleteCMSI.Enabled = false;
			this.deleteCMSI.Name = "deleteCMSI";
			this.deleteCMSI.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U;
			this.deleteCMSI.Size = new System.Drawing.Size(227, 22);
			this.deleteCMSI.Text = "Usuń dokument";
			// 
			// separator1CMSI
			// 
			this.separator1CMSI.Name = "separator1CMSI";
			this.separator1CMSI.Size = new System.Drawing.Size(224, 6);
			// 
			// selectAllCMSI
			// 
			this.selectAllCMSI.Name = "selectAllCMSI";
			this.selectAllCMSI.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
			this.selectAllCMSI.Size = new System.Drawing.Size(227, 22);
			this.selectAllCMSI.Text = "Zaznacz wszystkie";
			// 
			// documentsList
			// 
			this.documentsList.ContextMenuStrip = this.contextMenu0;
			this.documentsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.documentsList.Location = new System.Drawing.Point(0, 0);
			this.documentsList.Name = "documentsList";
			this.documentsList.Size = new System.Drawing.Size(530, 362);
			this.documentsList.TabIndex = 0;
			this.documentsList.UseCompatibleStateImageBehavior = false;
			// 
			// toolStrip0
			// 
			this.toolStrip0.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStrip0.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTSI,
            this.browseTSI,
            this.editTSI,
            this.deleteTSI});
			this.toolStrip0.Location = new System.Drawing.Point(0, 362);
			this.toolStrip0.Name = "toolStrip0";
			this.toolStrip0.Size = new System.Drawing.Size(530, 25);
			this.toolStrip0.TabIndex = 1;
			// 
			// addTSI
			// 
			this.addTSI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.addTSI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromVolumeTSMI,
            this.fromScanerTSMI,
            this.fromEmailClientTSMI});
			this.addTSI.Image = ((System.Drawing.Image)(resources.GetObject("addTSI.Image")));
			this.addTSI.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addTSI.Name = "addTSI";
			this.addTSI.Size = new System.Drawing.Size(54, 22);
			this.addTSI.Text = "Dodaj";
			this.addTSI.ToolTipText = "Dodaje dokument do listy zarejestrowanych dokumentów.";
			// 
			// fromVolumeTSMI
			// 
			this.fromVolumeTSMI.Name = "fromVolumeTSMI";
			this.fromVolumeTSMI.Size = new System.Drawing.Size(218, 22);
			this.fromVolumeTSMI.Text = "Dokument z dysku lub sieci";
			// 
			// fromScanerTSMI
			// 
			this.fromScanerTSMI.Name = "fromScanerTSMI";
			this.fromScanerTSMI.Size = new System.Drawing.Size(218, 22);
			this.fromScanerTSMI.Text = "Skanuj";
			// 
			// fromEmailClientTSMI
			// 
			this.fromEmailClientTSMI.Name = "fromEmailClientTSMI";
			this.fromEmailClientTSMI.Size = new System.Drawing.Size(218, 22);
			this.fromEmailClientTSMI.Text = "Wiadomość email";
			// 
			// browseTSI
			// 
			this.browseTSI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.browseTSI.Enabled = false;
			this.browseTSI.Image = ((System.Drawing.Image)(resources.GetObject("browseTSI.Image")));
			this.browseTSI.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.browseTSI.Name = "browseTSI";
			this.browseTSI.Size = new System.Drawing.Size(65, 22);
			this.browseTSI.Text = "Przeglądaj";
			// 
			// editTSI
			// 
			this.editTSI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.editTSI.Enabled = false;
			this.editTSI.Image = ((System.Drawing.Image)(resources.GetObject("editTSI.Image")));
			this.editTSI.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.editTSI.Name = "editTSI";
			this.editTSI.Size = new System.Drawing.Size(44, 22);
			this.editTSI.Text = "Edytuj";
			// 
			// deleteTSI
			// 
			this.deleteTSI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.deleteTSI.Enabled = false;
			this.deleteTSI.Image = ((System.Drawing.Image)(resources.GetObject("deleteTSI.Image")));
			this.deleteTSI.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.deleteTSI.Name = "deleteTSI";
			this.deleteTSI.Size = new System.Drawing.Size(38, 22);
			this.deleteTSI.Text = "Usuń";
			// 
			// saveAsCMSI
			// 
			this.saveAsCMSI.Enabled = false;
			this.saveAsCMSI.Name = "saveAsCMSI";
			this.saveAsCMSI.Size = new System.Drawing.Size(227, 22);
			this.saveAsCMSI.Text = "Zapisz dokument jako...";
			// 
			// CDocumentsBrowser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.documentsList);
			this.Controls.Add(this.toolStrip0);
			this.Name = "CDocumentsBrowser";
			this.Size = new System.Drawing.Size(530, 387);
			this.contextMenu0.ResumeLayout(false);
			this.toolStrip0.ResumeLayout(false);
			this.toolStrip0.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

	/// <summary>
	/// Adds lookup by Document.Id to the plain collection.
	/// </summary>
	public class DocumentsCollection :
		Collection<Document>
	{
		/// <summary>
		/// Linear search returning the index of the first document with the given Id, or -1 when
		/// none matches or the collection is empty.
		/// </summary>
		public int Find(Guid pId)
		{
			int result = -1;

			for (int cnt = 0; cnt < this.Count; cnt++)
			{
				if (this[cnt].Id == pId)
				{
					result = cnt;

					break;
				}
			}

			return result;
		}
	}

	/// <summary>
	/// A named, dated block of bytes identified by a Guid. Every constructor ends in the
	/// three-argument one, which overwrites the field initializers.
	/// </summary>
	public class Document
	{
		private DateTime attachDate = DateTime.Now;
		private byte[] body = new byte[0];
		private Guid id = Guid.NewGuid();
		private string name = string.Empty;

		public DateTime AttachDate
		{
			get { return this.attachDate; }
		}

		public byte[] Body
		{
			get { return this.body; }
			// The array reference is stored as given.
			set { this.body = value; }
		}

		public Guid Id
		{
			get { return this.id; }
		}

		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Gets a new Guid and the current local time as its attach date.
		/// </summary>
		public Document(string pName) :
			this(Guid.NewGuid(), pName, DateTime.Now)
		{

		}

		public Document(Guid pId, string pName) :
			this(pId, pName, DateTime.Now)
		{

		}

		/// <summary>
		/// A null name throws; the name is trimmed, so " a.pdf " becomes "a.pdf", and that trimmed
		/// name is also used for temp and save-as file names.
		/// </summary>
		public Document(Guid pId, string pName, DateTime pAttachDate)
		{
			if (pName == null)
			{
				throw new ArgumentNullException("pName");
			}

			this.id = pId;
			this.name = pName.Trim();
			this.attachDate = pAttachDate;
		}
	}
}
