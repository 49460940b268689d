/*
 * Drives a file preview pane: a folder's files are listed and filtered by name, and selecting one
 * converts it into page files that are shown one page at a time as HTML text. LoadFolder fills
 * SearchResults, and the search command or a cleared SearchText rebuilds FilesToDisplay from it.
 * Setting SelectedFile triggers ConvertSelectedFile, which classifies the file by extension with
 * DetectFileType and then runs ConvertSelectedFileToPages under conversionLock. That step stores
 * pagePaths and the page count and shows page 1. The page commands then move CurrentPage within
 * 1..SelectedFilePageCount, with lastValidPage as the fallback for out-of-range requests.
 */
using _4n6UI;
using _4n6UI.MVVM;
using FileConverter.Enums;
using FileConverter.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Export
{
	public sealed class DocumentViewModel : ViewModelBase
	{
		/// <summary>
		/// Non-.tmp files of the folder last passed to LoadFolder; the unfiltered source from which
		/// FilesToDisplay is rebuilt.
		/// </summary>
		public List<FileItem> SearchResults = new List<FileItem>();

		/// <summary>
		/// The four extension lists are filled once in the constructor and serve twice:
		/// DetectFileType uses them to classify SelectedFile, and ConvertSelectedFileToPages uses
		/// the document, presentation and spreadsheet lists to pick a converter.
		/// </summary>
		private readonly List<string> documentExtensions;

		private readonly List<string> imageExtensions;

		private readonly List<string> presentationExtensions;

		private readonly List<string> spreadsheetExtensions;

		public DocumentViewModel()
		{
			documentExtensions = new List<string>
			{
				EnumLoadType.DOC.GetDescription(),
				EnumLoadType.DOCX.GetDescription(),
				EnumLoadType.DOCM.GetDescription(),
				EnumLoadType.DOT.GetDescription(),
				EnumLoadType.DOTX.GetDescription(),
				EnumLoadType.DOTM.GetDescription(),
				EnumLoadType.RTF.GetDescription(),
				EnumLoadType.ODT.GetDescription(),
				EnumLoadType.OTT.GetDescription(),
				EnumLoadType.TXT.GetDescription(),
				EnumLoadType.HTML.GetDescription(),
				EnumLoadType.PDF.GetDescription()
			};
			imageExtensions = new List<string>
			{
				EnumLoadType.SVG.GetDescription(),
				EnumLoadType.VML.GetDescription(),
				EnumLoadType.EMF.GetDescription(),
				EnumLoadType.JPG.GetDescription(),
				EnumLoadType.PNG.GetDescription()
			};
			presentationExtensions = new List<string>
			{
				EnumLoadType.PPT.GetDescription(),
				EnumLoadType.PPTX.GetDescription(),
				EnumLoadType.PPTM.GetDescription(),
				EnumLoadType.PPS.GetDescription(),
				EnumLoadType.PPSX.GetDescription(),
				EnumLoadType.PPSM.GetDescription(),
				EnumLoadType.POT.GetDescription(),
				EnumLoadType.POTX.GetDescription(),
				EnumLoadType.ODP.GetDescription()
			};
			spreadsheetExtensions = new List<string>
			{
				EnumLoadType.XLS.GetDescription(),
				EnumLoadType.XLSX.GetDescription(),
				EnumLoadType.XLSM.GetDescription(),
				EnumLoadType.XLSB.GetDescription(),
				EnumLoadType.XLTX.GetDescription(),
				EnumLoadType.CSV.GetDescription(),
				EnumLoadType.ODS.GetDescription()
			};
		}

		private ObservableCollection<FileItem> filesToDisplay;

		public ObservableCollection<FileItem> FilesToDisplay
		{
			get
			{
				return filesToDisplay;
			}
			set
			{
				if (filesToDisplay != value)
				{
					filesToDisplay = value;
					OnPropertyChanged(nameof(FilesToDisplay));
				}
			}
		}

		private DirectoryItem selectedFolder;

		public DirectoryItem SelectedFolder
		{
			get
			{
				return selectedFolder;
			}
			set
			{
				if (selectedFolder != value)
				{
					selectedFolder = value;
					OnPropertyChanged(nameof(SelectedFolder));
				}
			}
		}

		private object document;

		public object Document
		{
			get
			{
				return document;
			}
			set
			{
				if (document != value)
				{
					document = value;
					OnPropertyChanged(nameof(Document));
				}
			}
		}

		/// <summary>
		/// Null until the first DetectFileType call; after that, each of the four kind flags holds
		/// true or false.
		/// </summary>
		private bool? isDocumentFile;

		public bool? IsDocumentFile
		{
			get
			{
				return isDocumentFile;
			}
			set
			{
				if (isDocumentFile == value)
				{
					return;
				}
				isDocumentFile = value;
				OnPropertyChanged(nameof(IsDocumentFile));
			}
		}

		private bool? isImageFile;

		public bool? IsImageFile
		{
			get
			{
				return isImageFile;
			}
			set
			{
				if (isImageFile == value)
				{
					return;
				}
				isImageFile = value;
				OnPropertyChanged(nameof(IsImageFile));
			}
		}

		private bool? isPptFile;

		public bool? IsPPTFile
		{
			get
			{
				return isPptFile;
			}
			set
			{
				if (isPptFile == value)
				{
					return;
				}
				isPptFile = value;
				OnPropertyChanged(nameof(IsPPTFile));
			}
		}

		private bool? isExcelFile;

		public bool? IsExcelFile
		{
			get
			{
				return isExcelFile;
			}
			set
			{
				if (isExcelFile == value)
				{
					return;
				}
				isExcelFile = value;
				OnPropertyChanged(nameof(IsExcelFile));
			}
		}

		private string searchText;

		public string SearchText
		{
			get
			{
				return searchText;
			}
			set
			{
				if (!string.Equals(searchText, value, StringComparison.Ordinal))
				{
					searchText = value;
					OnPropertyChanged(nameof(SearchText));
					// Raising the command's name makes bound views read GoToPageCommand again, and
					// each read builds a new RelayCommand.
					OnPropertyChanged(nameof(GoToPageCommand));
					// Only clearing the text restores the full list at once; a non-empty text
					// filters the list only when the search command runs NotifyAllProperties.
					if (string.IsNullOrEmpty(searchText))
					{
						FilesToDisplay = new ObservableCollection<FileItem>(SearchResults);
					}
				}
			}
		}

		private FileItem selectedFile;

		public FileItem SelectedFile
		{
			get
			{
				return selectedFile;
			}
			set
			{
				if (selectedFile != value)
				{
					selectedFile = value;
					OnPropertyChanged(nameof(SelectedFile));
					// Setting null, as NotifyAllProperties does, clears the selection without
					// starting a conversion.
					if (SelectedFile != null)
					{
						ConvertSelectedFile();
					}
				}
			}
		}

		/// <summary>
		/// Paths of the converted page files for the current selection, indexed from 0, so page n
		/// reads pagePaths[n - 1].
		/// </summary>
		private List<string> pagePaths;

		/// <summary>
		/// Serializes ConvertSelectedFileToPages calls, so pagePaths and the page properties are
		/// written by one conversion at a time.
		/// </summary>
		private readonly object conversionLock = new object();

		private int selectedFilePageCount;

		public int SelectedFilePageCount
		{
			get
			{
				return selectedFilePageCount;
			}
			set
			{
				if (selectedFilePageCount != value)
				{
					selectedFilePageCount = value;
					// The count and CurrentPage setters both announce the derived page flags and
					// the navigation commands, so views re-read them whenever either input
					// changes.
					OnPropertyChanged(nameof(IsLastPage));
					OnPropertyChanged(nameof(GoToPageCommand));
					OnPropertyChanged(nameof(GoToNextPageCommand));
					OnPropertyChanged(nameof(GoToPreviousPageCommand));
					OnPropertyChanged(nameof(SelectedFilePageCount));
				}
			}
		}

		private int currentPage;

		public int CurrentPage
		{
			get
			{
				return currentPage;
			}
			set
			{
				if (currentPage != value)
				{
					currentPage = value;
					OnPropertyChanged(nameof(IsLastPage));
					OnPropertyChanged(nameof(IsFirstPage));
					OnPropertyChanged(nameof(GoToPageCommand));
					OnPropertyChanged(nameof(GoToNextPageCommand));
					OnPropertyChanged(nameof(GoToPreviousPageCommand));
					OnPropertyChanged(nameof(CurrentPage));
				}
			}
		}

		/// <summary>
		/// Last page number that was displayed; ShowRequestedPage, ShowNextPage and
		/// ShowPreviousPage fall back to it when CurrentPage is out of range. It is 0 when the
		/// selection has no pages.
		/// </summary>
		private int lastValidPage;

		private string htmlPage;

		public string HTMLPage
		{
			get
			{
				return htmlPage;
			}
			set
			{
				if (!string.Equals(htmlPage, value, StringComparison.Ordinal))
				{
					htmlPage = value;
					OnPropertyChanged(nameof(HTMLPage));
				}
			}
		}

		/// <summary>
		/// True while a later page exists: on page 2 of 3 it is true, and on page 3 of 3 it is
		/// false.
		/// </summary>
		public bool IsLastPage => CurrentPage < SelectedFilePageCount;

		/// <summary>
		/// True from page 2 onward, when an earlier page exists.
		/// </summary>
		public bool IsFirstPage => CurrentPage > 1;

		private bool isAddPageSupported;

		public bool IsAddPageSupported
		{
			get
			{
				return isAddPageSupported;
			}
			set
			{
				if (isAddPageSupported != value)
				{
					isAddPageSupported = value;
					OnPropertyChanged(nameof(IsAddPageSupported));
				}
			}
		}

		private bool isProcessing;

		public bool IsProcessing
		{
			get
			{
				return isProcessing;
			}
			set
			{
				if (isProcessing != value)
				{
					isProcessing = value;
					OnPropertyChanged(nameof(IsProcessing));
				}
			}
		}

		/// <summary>
		/// Each read constructs a new RelayCommand around the matching private handler.
		/// </summary>
		public RelayCommand SearchCommand => new RelayCommand(Search);

		public RelayCommand ClearSearchCommand => new RelayCommand(ClearSearch);

		public RelayCommand GoToPageCommand => new RelayCommand(GoToPage);

		public RelayCommand GoToNextPageCommand => new RelayCommand(GoToNextPage);

		public RelayCommand GoToPreviousPageCommand => new RelayCommand(GoToPreviousPage);

		public void LoadFolder(DirectoryItem folder)
		{
			SelectedFolder = folder;
			// Records each file's size from disk; FileInfo.Length throws for a file that does not
			// exist, and nothing in this method catches it.
			SelectedFolder.FileItems.ForEach(file => file.Length = new FileInfo(file.Path).Length);
			// The extension is lowered first, so .tmp is excluded in any letter case.
			SearchResults = SelectedFolder.FileItems.Where(file => Path.GetExtension(file.Path).ToLower() != ".tmp").ToList();
			FilesToDisplay = new ObservableCollection<FileItem>(SearchResults);
		}

		public void NotifyAllProperties()
		{
			try
			{
				// Rebuilds the visible list from SearchResults with MatchesSearch, then clears the
				// selection.
				FilesToDisplay = new ObservableCollection<FileItem>(SearchResults.Where(MatchesSearch).ToList());
				SelectedFile = null;
			}
			catch (Exception exc)
			{
				Logger.Instance.Error(exc.ToStr());
			}
		}

		private async void ConvertSelectedFile()
		{
			FileItem file = SelectedFile;
			try
			{
				// The previous page is cleared before type detection, so an unsupported file
				// leaves the viewer empty.
				HTMLPage = string.Empty;
				// file was captured before the await, so the finally block refers to this call's
				// file even if SelectedFile changes meanwhile.
				if (!DetectFileType() || file == null)
				{
					return;
				}
				file.IsEnable = false;
				IsProcessing = true;
				// Conversion runs on a pool thread and sets page properties from there; exceptions
				// come back through the await and are logged. Conversions run one at a time, and
				// one whose file is no longer selected leaves the pages to the newer selection.
				await Task.Factory.StartNew(() =>
				{
					lock (conversionLock)
					{
						if (file == SelectedFile)
						{
							ConvertSelectedFileToPages(file);
						}
					}
				});
			}
			catch (Exception exc)
			{
				Logger.Instance.Error(exc.ToStr());
			}
			finally
			{
				// The finally block also runs after the early return for an unsupported type, so
				// in that case IsProcessing is reset as well and IsEnable is set to true.
				IsProcessing = false;
				// Re-enables the file that this conversion disabled.
				if (file != null)
				{
					file.IsEnable = true;
				}
				// Forces a full garbage collection after every attempt, including unsupported
				// files and failed conversions.
				GC.Collect();
			}
		}

		private bool DetectFileType()
		{
			// All four flags are reset, and checks stop at the first match, so the order decides
			// which kind wins.
			IsDocumentFile = false;
			IsImageFile = false;
			IsPPTFile = false;
			IsExcelFile = false;
			IsDocumentFile = documentExtensions.Any(IsDocumentExtension);
			if (IsDocumentFile == true)
			{
				return true;
			}
			IsImageFile = imageExtensions.Any(IsImageExtension);
			if (IsImageFile == true)
			{
				return true;
			}
			IsPPTFile = presentationExtensions.Any(IsPresentationExtension);
			if (IsPPTFile == true)
			{
				return true;
			}
			IsExcelFile = spreadsheetExtensions.Any(IsSpreadsheetExtension);
			if (IsExcelFile == true)
			{
				return true;
			}
			// No list matched, so all four flags stay false and ConvertSelectedFile returns before
			// converting.
			return false;
		}

		private void ShowRequestedPage()
		{
			try
			{
				// Example: with 3 pages, lastValidPage 2 and a typed CurrentPage of 7, the else
				// branch sets CurrentPage back to 2 and reloads page 2.
				if (CurrentPage > 0 && CurrentPage <= SelectedFilePageCount)
				{
					lastValidPage = CurrentPage;
					HTMLPage = File.ReadAllText(pagePaths[CurrentPage - 1]);
				}
				else
				{
					// When no page has been shown, lastValidPage is 0 and the index -1 (or a null
					// pagePaths) throws; the catch below logs it.
					CurrentPage = lastValidPage;
					HTMLPage = File.ReadAllText(pagePaths[CurrentPage - 1]);
				}
			}
			catch (Exception exc)
			{
				Logger.Instance.Error(exc.ToStr());
			}
		}

		private void ShowNextPage()
		{
			try
			{
				// On the last page, CurrentPage is only reset to lastValidPage, so the displayed
				// text is unchanged.
				if (CurrentPage < SelectedFilePageCount)
				{
					CurrentPage++;
					lastValidPage = CurrentPage;
					HTMLPage = File.ReadAllText(pagePaths[CurrentPage - 1]);
				}
				else
				{
					CurrentPage = lastValidPage;
				}
			}
			catch (Exception exc)
			{
				Logger.Instance.Error(exc.ToStr());
			}
		}

		private void ShowPreviousPage()
		{
			try
			{
				// For example, on page 3 of 3 this moves to page 2 and records it. Page 1, or an
				// out-of-range value, falls to the else branch and returns to lastValidPage.
				if (CurrentPage > 1 && CurrentPage <= SelectedFilePageCount)
				{
					CurrentPage--;
					lastValidPage = CurrentPage;
					HTMLPage = File.ReadAllText(pagePaths[CurrentPage - 1]);
				}
				else
				{
					CurrentPage = lastValidPage;
				}
			}
			catch (Exception exc)
			{
				Logger.Instance.Error(exc.ToStr());
			}
		}

		private void Search()
		{
			NotifyAllProperties();
		}

		private void ClearSearch()
		{
			SearchText = string.Empty;
		}

		private void GoToPage()
		{
			ShowRequestedPage();
		}

		private void GoToNextPage()
		{
			ShowNextPage();
		}

		private void GoToPreviousPage()
		{
			ShowPreviousPage();
		}

		private bool MatchesSearch(FileItem file)
		{
			// An empty or null SearchText matches every name, since IndexOf of an empty string
			// returns 0.
			return Path.GetFileName(file.Path).IndexOf(SearchText ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		private void ConvertSelectedFileToPages(FileItem file)
		{
			// If no branch below matches, pagePaths stays this empty list and the page count
			// becomes 0.
			pagePaths = new List<string>();
			string extension = Path.GetExtension(file.Path);
			// SVG/VML and EMF are matched by literal extension before the list lookups, so they go
			// to their own image converters.
			if (new string[2] { ".svg", ".vml" }.Contains(extension, StringComparer.OrdinalIgnoreCase))
			{
				PreviewConverter.ConvertVectorImage(file.Path, ViewModelBase.TempFolderPath, out pagePaths);
			}
			else if (string.Equals(extension, ".emf", StringComparison.OrdinalIgnoreCase))
			{
				PreviewConverter.ConvertEmf(file.Path, ViewModelBase.TempFolderPath, out pagePaths);
			}
			else if (documentExtensions.Any(item => string.Equals(item, extension, StringComparison.OrdinalIgnoreCase)))
			{
				PreviewConverter.ConvertDocument(file.Path, ViewModelBase.TempFolderPath, out pagePaths);
			}
			else if (presentationExtensions.Any(item => string.Equals(item, extension, StringComparison.OrdinalIgnoreCase)))
			{
				PresentationConverter.Convert(file.Path, ViewModelBase.TempFolderPath, out pagePaths);
			}
			else if (spreadsheetExtensions.Any(item => string.Equals(item, extension, StringComparison.OrdinalIgnoreCase)))
			{
				SpreadsheetConverter.Convert(file.Path, ViewModelBase.TempFolderPath, out pagePaths);
			}
			// With zero pages, CurrentPage and lastValidPage return to 0, as before any page was
			// shown, and HTMLPage stays empty.
			if (pagePaths != null)
			{
				// Reached only when the converter returned a list; a null leaves the previous
				// count and page values untouched.
				SelectedFilePageCount = pagePaths.Count;
				if (SelectedFilePageCount != 0)
				{
					CurrentPage = 1;
					lastValidPage = CurrentPage;
					HTMLPage = File.ReadAllText(pagePaths[CurrentPage - 1]);
				}
				else
				{
					CurrentPage = 0;
					lastValidPage = 0;
				}
			}
		}

		private bool IsDocumentExtension(string extension)
		{
			// Path.GetExtension is applied to both sides and compared ignoring case, so ".DOCX"
			// matches ".docx".
			return string.Equals(Path.GetExtension(extension), Path.GetExtension(SelectedFile.Path), StringComparison.OrdinalIgnoreCase);
		}

		private bool IsImageExtension(string extension)
		{
			// Same comparison as IsDocumentExtension. Each of these reads SelectedFile, so
			// SelectedFile must be non-null whenever DetectFileType runs.
			return string.Equals(Path.GetExtension(extension), Path.GetExtension(SelectedFile.Path), StringComparison.OrdinalIgnoreCase);
		}

		private bool IsPresentationExtension(string extension)
		{
			return string.Equals(Path.GetExtension(extension), Path.GetExtension(SelectedFile.Path), StringComparison.OrdinalIgnoreCase);
		}

		private bool IsSpreadsheetExtension(string extension)
		{
			return string.Equals(Path.GetExtension(extension), Path.GetExtension(SelectedFile.Path), StringComparison.OrdinalIgnoreCase);
		}
	}
}
