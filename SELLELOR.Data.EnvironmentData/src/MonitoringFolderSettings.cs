/*
 * Maintains a list of monitoring-folder entries keyed by FolderID in an XML file kept encrypted
 * between calls. Each public method works under one static lock: it decrypts the stored file to a
 * plain XML path and loads the full list through GetMonitoringFolderSettingsFromFile. It then
 * changes the list in memory and rewrites all of it with AddMonitoringFolderSettingsToFile, and
 * inside a finally encrypts the plain file back and deletes it. Add appends a new ID, Update
 * replaces an entry in place, Delete removes one, DeleteAll writes an empty root, and
 * GetMonitoringFolderList returns the loaded list. The reader and writer must agree on element
 * names and on the text forms of enums, numbers and booleans.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using SELLELOR.Controller.EncryptFile;
using SELLELOR.Data.EnvironmentData.ValueObject;

namespace SELLELOR.Data.EnvironmentData
{
	public class MonitoringFolderSettings
	{
		internal static log4net.ILog logger = log4net.LogManager.GetLogger("SELLELOR.log");

		/// <summary>
		/// Static, so it serialises all instances of this class; ErrorFolderSettings has its own
		/// separate lock.
		/// </summary>
		static readonly object lockObject = new object();

		/// <summary>
		/// Must equal the FilterType member names, because the writer stores filterType.ToString()
		/// and the reader maps back only these two strings; any other text leaves the filter type
		/// as the new FilterParam had it.
		/// </summary>
		private const string sPermit = "Permit";
		private const string sIndividual = "IndividualSetting";
		private const string XML_TAG_MONITORINGFOLDERSETTINGS = "monitoringfoldersettings";
		private const string XML_TAG_DATA = "data";
		private const string XML_TAG_FOLDERID = "folderid";
		private const string XML_TAG_FOLDERPATH = "folderpath";
		private const string XML_TAG_SHARENAME = "sharename";
		private const string XML_TAG_INTERVAL = "interval";
		private const string XML_TAG_FILTERPARAM = "filterparam";
		private const string XML_TAG_FILTERLIST = "filterlist";
		private const string XML_TAG_FILTERVALUE = "filtervalue";
		private const string XML_TAG_FILTERPERMIT = "filterpermit";
		private const string XML_TAG_USERNAMELIST = "usernamelist";
		private const string XML_TAG_USERNAME = "username";
		private const string XML_TAG_DOMAINNAME = "domainname";
		/// <summary>
		/// Used by both the writer and the reader, so changing the text leaves elements in already
		/// stored files unread.
		/// </summary>
		private const string XML_TAG_HIDDENFOLDER = "hiddenfoler";
		private const string XML_TAG_POPUP = "popup";

		string sMonitoringFolderFile = AppDomain.CurrentDomain.BaseDirectory + @"Data\MonitoringFolderSettings.xml";
		string sEncMonitoringFolderFile = AppDomain.CurrentDomain.BaseDirectory + @"Data\MonitoringFolderSettings";

		EncryptFile encryptFile = new EncryptFile();

		#region public
		/// <summary>
		/// 監視フォルダ情報を格納クラスをファイルにセットする
		/// </summary>
		/// <param name="data">監視フォルダ情報格納クラス</param>
		/// <returns></returns>
		public bool AddMonitoringFolder(MonitoringFolderValue data)
		{
			logger.Debug("EnvironmentData AddMonitoringFolder(): starting AddMonitoringFolder");
			lock (lockObject)
			try
			{
				// Reentrant inner lock on the object the outer lock statement already holds, so it
				// does not block.
				lock (lockObject)
				{
					logger.Debug("EnvironmentData AddMonitoringFolder(): lock object");

					// Failure is only logged and the add proceeds; a missing plain file is then
					// created empty below.
					if (!encryptFile.DecryptDataFile(sEncMonitoringFolderFile, sMonitoringFolderFile))
					{
						logger.Error("EnvironmentData AddMonitoringFolder(): failed DecryptDataFile():");
					}

					if (!CommonMethods.CheckFileExist(sMonitoringFolderFile))
					{
						FileStream fs = File.Create(sMonitoringFolderFile);
						fs.Close();
					}

					//ファイルから取得
					List<MonitoringFolderValue> datalist = GetMonitoringFolderSettingsFromFile(sMonitoringFolderFile);
					// A null list from an empty file starts a new list; a non-empty file that
					// cannot be read fails the add so the stored entries are kept.
					if (datalist == null)
					{
						if (new FileInfo(sMonitoringFolderFile).Length > 0)
						{
							logger.Error("EnvironmentData AddMonitoringFolder(): failed GetMonitoringFolderSettingsFromFile()");
							return false;
						}
						datalist = new List<MonitoringFolderValue>();
					}

					// 追加する監視フォルダ情報と同じ残存者がないか確認
					foreach (MonitoringFolderValue tVal in datalist)
					{
						// IDs are compared by value; e.g. with stored IDs 1 and 3, adding 3
						// returns false without writing, while adding 2 writes 1, 3, 2 in that
						// order. Returning here still runs the finally, which re-encrypts the
						// unchanged file.
						if (tVal.FolderID == data.FolderID)
						{
							logger.Debug("EnvironmentData AddMonitoringFolder(): same monitoring foler setting has set already:" + data.FolderID);
							return false;
						}
					}

					//リストに追加
					datalist.Add(data);

					// The whole list is rewritten, not appended, so every stored entry passes
					// through the writer again.
					if (!AddMonitoringFolderSettingsToFile(datalist, sMonitoringFolderFile))
					{
						logger.Debug("EnvironmentData AddMonitoringFolder(): failed AddMonitoringFolderSettingsToFile()");
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				logger.Error("EnvironmentData AddMonitoringFolder(): ex.Message:" + ex.Message);
				return false;
			}
			finally
			{
				if (CommonMethods.CheckFileExist(sMonitoringFolderFile))
				{
					if (encryptFile.EncryptDataFile(sMonitoringFolderFile, sEncMonitoringFolderFile))
					{
						File.Delete(sMonitoringFolderFile);
					}
				}
			}

			logger.Debug("EnvironmentData AddMonitoringFolder(): unlock object");
			return true;
		}

		/// <summary>
		/// 監視フォルダ情報を格納クラスを引数として返す
		/// </summary>
		public List<MonitoringFolderValue> GetMonitoringFolderList()
		{
			// The finally below runs before this lock is released, so other callers never observe
			// the plain file.
			lock (lockObject)
			{
				try
				{
					logger.Debug("EnvironmentData GetMonitoringFolderList(): starting GetMonitoringFolderList");
					if (!encryptFile.DecryptDataFile(sEncMonitoringFolderFile, sMonitoringFolderFile))
					{
						logger.Error("EnvironmentData AddMonitoringFolder(): failed DecryptDataFile():");
						return null;
					}

					if (!CommonMethods.CheckFileExist(sMonitoringFolderFile))
					{
						logger.Debug("EnvironmentData GetMonitoringFolderList(): file is not existing:" + sMonitoringFolderFile);
						return null;
					}
					// Null when the file is empty or any entry fails to parse; a file holding only
					// the root element, as DeleteAllMonitoringFolder writes, yields an empty list
					// instead.
					List<MonitoringFolderValue> datalist = GetMonitoringFolderSettingsFromFile(sMonitoringFolderFile);

					return datalist;
				}
				finally
				{
					if (CommonMethods.CheckFileExist(sMonitoringFolderFile))
					{
						if (encryptFile.EncryptDataFile(sMonitoringFolderFile, sEncMonitoringFolderFile))
						{
							File.Delete(sMonitoringFolderFile);
						}
					}

				}
			}
		}
		#endregion


		#region public
		/// <summary>
		/// 監視フォルダ情報を格納クラスを更新する
		/// </summary>
		/// <param name="data">監視フォルダ情報格納クラス</param>
		/// <returns></returns>
		public bool UpdateMonitoringFolder(MonitoringFolderValue data)
		{
			logger.Debug("EnvironmentData UpdateMonitoringFolder(): starting UpdateMonitoringFolder");
			lock (lockObject)
			{
				// The folder check runs before the stored file is decrypted, so a missing folder
				// leaves the file untouched.
				logger.Debug("EnvironmentData UpdateMonitoringFolder(): lock object");

				//指定したフォルダは存在しない場合
				if (!Directory.Exists(data.FolderPath))
				{
					logger.Debug("EnvironmentData UpdateMonitoringFolder(): folder is not existing:" + data.FolderPath);
					return false;
				}

				// Unlike Add, a failed decrypt ends the update. These early returns sit before the
				// try, so the re-encrypt in its finally does not run for them.
				if (!encryptFile.DecryptDataFile(sEncMonitoringFolderFile, sMonitoringFolderFile))
				{
					logger.Error("EnvironmentData AddMonitoringFolder(): failed DecryptDataFile():");
					return false;
				}

				if (!CommonMethods.CheckFileExist(sMonitoringFolderFile))
				{
					logger.Debug("EnvironmentData UpdateMonitoringFolder(): file is not existing:" + sMonitoringFolderFile);
					return false;
				}
				try
				{
					//ファイルから取得
					List<MonitoringFolderValue> datalist = GetMonitoringFolderSettingsFromFile(sMonitoringFolderFile);

					// i tracks tVal's position so the replacement lands at the same index; e.g.
					// for IDs 5, 7, 9 an update of 7 finds i = 1 and the order stays 5, 7, 9.
					int i = 0;
					// A null list from an empty or unreadable file makes this foreach throw, which
					// the catch turns into false.
					foreach (MonitoringFolderValue tVal in datalist)
					{
						// A match changes the list and returns at once; continuing the foreach
						// after RemoveAt and Insert would make its enumerator throw on the next
						// step.
						if (tVal.FolderID == data.FolderID)
						{
							// 指定したデータを削除
							datalist.RemoveAt(i);

							// 修正後のデータをリストに挿入
							datalist.Insert(i, data);

							//リストをファイルに保存
							if (!AddMonitoringFolderSettingsToFile(datalist, sMonitoringFolderFile))
							{
								logger.Debug("EnvironmentData UpdateMonitoringFolder(): failed AddMonitoringFolderSettingsToFile()");
								return false;
							}
							logger.Debug("EnvironmentData UpdateMonitoringFolder(): updating monitoring folder settings:" + data.FolderID);
							return true;
						}
						i++;
					}
				}
				catch (Exception ex)
				{
					logger.Error("EnvironmentData UpdateMonitoringFolder(): ex.Message:" + ex.Message);
					return false;
				}
				finally
				{
					if (CommonMethods.CheckFileExist(sMonitoringFolderFile))
					{
						if (encryptFile.EncryptDataFile(sMonitoringFolderFile, sEncMonitoringFolderFile))
						{
							File.Delete(sMonitoringFolderFile);
						}
					}
				}
			}
			logger.Debug("EnvironmentData UpdateMonitoringFolder(): unlock object");
			// Reached only when no entry has the given ID; the finally has already re-encrypted
			// the unchanged file.
			return false;
		}
		#endregion

		#region public
		/// <summary>
		/// 監視フォルダ情報を格納クラスを削除する
		/// </summary>
		/// <param name="data">監視フォルダ情報格納クラス</param>
		/// <returns></returns>
		public bool DeleteMonitoringFolder(MonitoringFolderValue data)
		{
			logger.Debug("EnvironmentData DeleteMonitoringFolder(): starting DeleteMonitoringFolder");
			lock (lockObject)
			{
				logger.Debug("EnvironmentData DeleteMonitoringFolder(): lock object");

				// Delete has no folder-existence check, so entries whose folder is gone can still
				// be removed.
				if (!encryptFile.DecryptDataFile(sEncMonitoringFolderFile, sMonitoringFolderFile))
				{
					logger.Error("EnvironmentData AddMonitoringFolder(): failed DecryptDataFile():");
					return false;
				}

				if (!CommonMethods.CheckFileExist(sMonitoringFolderFile))
				{
					logger.Debug("EnvironmentData DeleteMonitoringFolder(): file is not existing:" + sMonitoringFolderFile);
					return false;
				}
				try
				{
					//ファイルから取得
					List<MonitoringFolderValue> datalist = GetMonitoringFolderSettingsFromFile(sMonitoringFolderFile);

					int i = 0;
					foreach (MonitoringFolderValue tVal in datalist)
					{
						// As in the update, the return right after RemoveAt stops further
						// enumeration of the changed list. E.g. deleting 7 from 5, 7, 9 leaves 5,
						// 9; deleting the only entry writes a root with no data elements.
						if (tVal.FolderID == data.FolderID)
						{
							// 指定したデータを削除
							datalist.RemoveAt(i);

							//リストをファイルに保存
							if (!AddMonitoringFolderSettingsToFile(datalist, sMonitoringFolderFile))
							{
								logger.Debug("EnvironmentData DeleteMonitoringFolder(): failed AddMonitoringFolderSettingsToFile()");
								return false;
							}
							logger.Debug("EnvironmentData DeleteMonitoringFolder(): deleting monitoring folder setting from file:" + data.FolderID);
							return true;
						}
						i++;
					}
				}
				catch (Exception ex)
				{
					logger.Error("EnvironmentData DeleteMonitoringFolder(): ex.Message:" + ex.Message);
					return false;
				}
				finally
				{
					if (CommonMethods.CheckFileExist(sMonitoringFolderFile))
					{
						if (encryptFile.EncryptDataFile(sMonitoringFolderFile, sEncMonitoringFolderFile))
						{
							File.Delete(sMonitoringFolderFile);
						}
					}

				}
			}
			logger.Debug("EnvironmentData DeleteMonitoringFolder(): unlock object");
			// Also the result for an unknown ID, with the file content unchanged.
			return false;
		}
		#endregion

		#region public
		/// <summary>
		/// ファイルに保存されてるをすべて削除する
		/// </summary>
		/// <returns></returns>
		public bool DeleteAllMonitoringFolder()
		{
			logger.Debug("EnvironmentData DeleteAllMonitoringFolder(): starting DeleteAllMonitoringFolder");
			// There is no catch here, so an exception reaches the caller after the finally has
			// re-encrypted the file.
			lock (lockObject)
			try
			{
				lock (lockObject)
				{
					logger.Debug("EnvironmentData DeleteAllMonitoringFolder(): lock object");

					if (!encryptFile.DecryptDataFile(sEncMonitoringFolderFile, sMonitoringFolderFile))
					{
						logger.Error("EnvironmentData AddMonitoringFolder(): failed DecryptDataFile():");
						return false;
					}

					if (!CommonMethods.CheckFileExist(sMonitoringFolderFile))
					{
						logger.Debug("EnvironmentData DeleteAllMonitoringFolder(): file is not existing:" + sMonitoringFolderFile);
						return false;
					}
					List<MonitoringFolderValue> datalist = new List<MonitoringFolderValue>();
					// An empty list makes the writer emit a bare root element, which reads back as
					// an empty list rather than null.
					if (!AddMonitoringFolderSettingsToFile(datalist, sMonitoringFolderFile))
					{
						logger.Debug("EnvironmentData DeleteAllMonitoringFolder(): failed AddMonitoringFolderSettingsToFile()");
						return false;
					}
				}
				logger.Debug("EnvironmentData DeleteAllMonitoringFolder(): unlock object");
				return true;
			}
			finally
			{
				if (CommonMethods.CheckFileExist(sMonitoringFolderFile))
				{
					if (encryptFile.EncryptDataFile(sMonitoringFolderFile, sEncMonitoringFolderFile))
					{
						File.Delete(sMonitoringFolderFile);
					}
				}
			}
		}
		#endregion

		#region 〇DataFileから監視フォルダ情報を取得
		/// <summary>
		/// 監視フォルダ情報をファイルから取得
		/// </summary>
		/// <param name="sFilePath"></param>
		/// <returns></returns>
		private List<MonitoringFolderValue> GetMonitoringFolderSettingsFromFile(string sFilePath)
		{
			// 存在確認
			if (!CommonMethods.CheckFileExist(sFilePath))
			{
				logger.Debug("EnvironmentData GetMonitoringFolderValueFromFile(): not existing MonitoringFolderSettings.xml");
				return null;
			}

			// Streaming parse with running state: value is the entry being built, tFilter and
			// tList collect its filter, and tUser and tUserList collect its users. Start tags
			// create or fill these objects and end tags attach them to value, so every field tag
			// must appear inside a data element. Any exception discards the whole list and returns
			// null.
			string tKey;
			List<MonitoringFolderValue> tSettingInfo = new List<MonitoringFolderValue>();

			// 設定ファイルデータ格納用文字
			XmlTextReader reader = null;

			MonitoringFolderValue value = null;
			MonitoringFolderValue.UserNameParam tUser = new MonitoringFolderValue.UserNameParam();
			MonitoringFolderValue.FilterParam tFilter = new MonitoringFolderValue.FilterParam();
			List<string> tList = new List<string>();
			List<MonitoringFolderValue.UserNameParam> tUserList = new List<MonitoringFolderValue.UserNameParam>();
			try
			{
				reader = new XmlTextReader(sFilePath);
				reader.DtdProcessing = DtdProcessing.Prohibit;
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						string nodeName = reader.LocalName;
						switch (nodeName)
						{
							// 監視フォルダ情報
							case XML_TAG_DATA:
								// Resetting per entry keeps one entry's filters and users from
								// carrying into the next.
								tList = new List<string>();
								tUserList = new List<MonitoringFolderValue.UserNameParam>();
								{
									value = new MonitoringFolderValue();
								}
								break;
							// ID
							case XML_TAG_FOLDERID:
								tKey = reader.ReadString();
								// int.Parse throws on non-numeric text, and the catch then drops
								// every entry in the file, not just this one.
								int intFolderID = int.Parse(tKey);
								value.FolderID = intFolderID;
								break;
							// 監視フォルダパス
							case XML_TAG_FOLDERPATH:
								tKey = reader.ReadString();
								value.FolderPath = tKey;
								break;
							// シェア名
							case XML_TAG_SHARENAME:
								tKey = reader.ReadString();
								value.ShareName = tKey;
								break;
							// 監視間隔
							case XML_TAG_INTERVAL:
								tKey = reader.ReadString();
								int intInterval = int.Parse(tKey);
								value.IntervalValue = intInterval;
								break;
							// 拡張子情報
							case XML_TAG_FILTERPARAM:
								{
									tFilter = new MonitoringFolderValue.FilterParam();
								}
								break;
							// 拡張子リスト
							case XML_TAG_FILTERLIST:
								tList = new List<string>();
								break;
							// 拡張子
							case XML_TAG_FILTERVALUE:
								// Values build up in tList and are attached to the filter only at
								// the filterlist end tag.
								tKey = reader.ReadString();
								tList.Add(tKey);
								break;
							// 拡張子情報
							case XML_TAG_FILTERPERMIT:
								tKey = reader.ReadString();
								switch (tKey)
								{
									case sPermit:
										tFilter.filterType = MonitoringFolderValue.FilterType.Permit;
										break;
									case sIndividual:
										tFilter.filterType = MonitoringFolderValue.FilterType.IndividualSetting;
										break;
								}
								break;
							// ユーザネーム情報
							case XML_TAG_USERNAMELIST:
								{
									// Each usernamelist element holds one user; the writer emits
									// one per user, and its end tag appends tUser to tUserList.
									tUser = new MonitoringFolderValue.UserNameParam();
								}
								break;
							// ユーザネーム情報
							case XML_TAG_USERNAME:
								tKey = reader.ReadString();
								tUser.sUserName = tKey;
								break;
							// ドメイン名
							case XML_TAG_DOMAINNAME:
								tKey = reader.ReadString();
								tUser.sDomainName = tKey;
								break;
							// サブフォルダは対象外
							case XML_TAG_HIDDENFOLDER:
								tKey = reader.ReadString();
								// bool.Parse accepts the "True"/"False" that bool.ToString writes,
								// ignoring case; any other text fails the whole read.
								bool toBool6 = bool.Parse(tKey);
								value.HidenFolder = toBool6;
								break;
							// ポップアップ表示
							case XML_TAG_POPUP:
								tKey = reader.ReadString();
								bool toBool7 = bool.Parse(tKey);
								value.DisplayPopup = toBool7;
								break;

							default:
								break;
						}
					}
					else if (reader.NodeType == XmlNodeType.EndElement)
					{
						switch (reader.LocalName)
						{
							// 監視フォルダ情報
							case XML_TAG_DATA:
								// 情報はnullの場合
								if (tUserList == null)
								{
									tUserList = new List<MonitoringFolderValue.UserNameParam>();
								}
								// An entry is added only at its end tag, so one cut off before its
								// closing data tag is never listed.
								value.UserName = tUserList;
								tSettingInfo.Add(value);
								
								break;
							// 拡張子リスト
							case XML_TAG_FILTERLIST:
								// Runs only for a non-empty list: an empty one is written as a
								// self-closing filterlist element, which XmlTextReader reports as
								// a start element with no EndElement.
								tFilter.sFilterList = tList;
								break;
							// 拡張子情報
							case XML_TAG_FILTERPARAM:
								// In that self-closing case sFilterList keeps what the fresh
								// FilterParam held, so a null here becomes an empty list before
								// the filter is attached.
								if (tFilter.sFilterList == null)
								{
									// 情報はnullの場合
									tFilter.sFilterList = new List<string>();
								}
								value.FilterInfo = tFilter;
								break;
							// ユーザネーム情報
							case XML_TAG_USERNAMELIST:
								tUserList.Add(tUser);
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				logger.Error("EnvironmentData GetMonitoringFolderValueFromFile(): ex.Message:" + ex.Message);
				return null;
			}
			finally
			{
				reader.Close();
			}

			return tSettingInfo;
		}
		#endregion

		#region 〇DataFileへ監視フォルダ一覧を保存
		/// <summary>
		/// ファイルに監視フォルダ情報を登録
		/// </summary>
		/// <param name="dataList"></param>
		/// <param name="sFilePath"></param>
		/// <returns></returns>
		private bool AddMonitoringFolderSettingsToFile(List<MonitoringFolderValue> dataList, string sFilePath)
		{
			// 存在確認
			if (!CommonMethods.CheckFileExist(sFilePath))
			{
				logger.Debug("EnvironmentData AddMonitoringFolderSettingsToFile(): not existing MonitoringFolderSettings.xml");
				return false;
			}

			// 設定ファイルデータ書き込み用
			XmlTextWriter writer = null;

			try
			{
				// Creates or truncates the file; callers must have created it first because of the
				// check above.
				writer = new XmlTextWriter(sFilePath, System.Text.Encoding.UTF8);

				writer.Formatting = Formatting.Indented;
				writer.WriteStartDocument();

				// 全体の開始タグ
				writer.WriteStartElement(XML_TAG_MONITORINGFOLDERSETTINGS);

				// Each entry writes its elements in a fixed order: folderid, folderpath,
				// sharename, interval, filterparam holding filterpermit and filterlist, one
				// usernamelist per user, then hiddenfoler and popup.
				foreach (MonitoringFolderValue val in dataList)
				{
					// <data>
					writer.WriteStartElement(XML_TAG_DATA);

					// ID
					writer.WriteElementString(XML_TAG_FOLDERID, val.FolderID.ToString());

					// 監視フォルダパス
					writer.WriteElementString(XML_TAG_FOLDERPATH, val.FolderPath);

					// シェア名
					writer.WriteElementString(XML_TAG_SHARENAME, val.ShareName);

					// モニタリング感覚
					writer.WriteElementString(XML_TAG_INTERVAL, val.IntervalValue.ToString());

					writer.WriteStartElement(XML_TAG_FILTERPARAM);

					// フィルター情報
					writer.WriteElementString(XML_TAG_FILTERPERMIT, val.FilterInfo.filterType.ToString());

					writer.WriteStartElement(XML_TAG_FILTERLIST);

					// フィルター情報
					foreach (string temp in val.FilterInfo.sFilterList)
					{
						writer.WriteElementString(XML_TAG_FILTERVALUE, temp);
					}

					writer.WriteEndElement();

					writer.WriteEndElement();

					{
						// ユーザ情報
						foreach (MonitoringFolderValue.UserNameParam tmpUser in val.UserName)
						{
							writer.WriteStartElement(XML_TAG_USERNAMELIST);

							// ユーザネーム情報
							writer.WriteElementString(XML_TAG_USERNAME, tmpUser.sUserName);

							// ドメイン名
							writer.WriteElementString(XML_TAG_DOMAINNAME, tmpUser.sDomainName);

							writer.WriteEndElement();
						}
					}
					// 隠しフォルダ
					writer.WriteElementString(XML_TAG_HIDDENFOLDER, val.HidenFolder.ToString());

					// ポップアップ表示
					writer.WriteElementString(XML_TAG_POPUP, val.DisplayPopup.ToString());

					// </data>
					writer.WriteEndElement();
				}

				// 全体の終了タグ
				writer.WriteEndElement();

			}
			catch (Exception ex)
			{
				logger.Error("EnvironmentData AddMonitoringFolderSettingsToFile(): ex.Message:" + ex.Message);
				return false;
			}
			finally
			{
				if (writer != null)
				{
					// Close finishes and flushes the document, so the caller's encryption in its
					// finally sees the complete file.
					writer.Close();
				}
			}

			return true;
		}
		#endregion
	}
}
