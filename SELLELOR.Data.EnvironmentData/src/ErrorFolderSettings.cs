/*
 * Keeps one error-folder path in an XML file that rests on disk only in encrypted form. Each
 * public call takes a lock shared by all instances of the class and decrypts the stored file to a
 * plain XML path. It then reads or rewrites that path through the private XML helpers, and in a
 * finally block encrypts the plain file back and deletes it. Because the finally runs inside the
 * lock, no other call on this class sees the plain file mid-cycle.
 */
using System;
using System.IO;
using System.Xml;

using SELLELOR.Controller.EncryptFile;
using SELLELOR.Data.EnvironmentData.ValueObject;

namespace SELLELOR.Data.EnvironmentData
{
    public class ErrorFolderSettings
	{
		internal static log4net.ILog logger = log4net.LogManager.GetLogger("SELLELOR.log");

		/// <summary>
		/// Static, so one lock serialises every instance of this class; MonitoringFolderSettings
		/// holds its own separate lock.
		/// </summary>
		static readonly object lockObject = new object();

		private const string XML_TAG_ERRORFOLDERSETTING = "errorfoldersetting";
		private const string XML_TAG_DATA = "data";
		private const string XML_TAG_ERRORFOLDERPATH = "errorfolderpath";

		/// <summary>
		/// Plain XML path, present only between a decrypt and the re-encrypt in a finally block.
		/// </summary>
		string sErrorFolderFile = AppDomain.CurrentDomain.BaseDirectory + @"Data\ErrorFolderSettings.xml";
		/// <summary>
		/// Encrypted copy that persists between calls; unlike the plain path it has no extension.
		/// </summary>
		string sEncErrorFolderFile = AppDomain.CurrentDomain.BaseDirectory + @"Data\ErrorFolderSettings";

        EncryptFile encryptFile = new EncryptFile();

        public ErrorFolderSettings()
        {
        }

		#region public
		/// <summary>
		/// 異常移動先フォルダ情報を格納クラスにセットする
		/// </summary>
		/// <param name="data">異常移動先フォルダ格納クラス</param>
		/// <returns></returns>
		public bool SetErrorFolderSettings(ErrorFolderSettingValue data)
		{
			logger.Debug("EnvironmentData SetErrorFolderSettings(): starting SetErrorFolderSettings");
			lock (lockObject)
			try
			{
				// Monitor locks are reentrant, so this inner lock on the object the outer lock
				// statement already holds returns at once.
				lock (lockObject)
				{
					logger.Debug("EnvironmentData SetErrorFolderSettings(): lock object");

					// A failed decrypt is only logged; the method goes on, and if no plain file
					// results, one is created empty below so the writer has a target.
					if (!encryptFile.DecryptDataFile(sEncErrorFolderFile, sErrorFolderFile))
					{
						logger.Error("EnvironmentData SetErrorFolderSettings(): failed DecryptDataFile():");
					}

					if (!CommonMethods.CheckFileExist(sErrorFolderFile))
					{
						// SetErrorFolderSettingToFile refuses a missing file, so an empty one is
						// created first; the writer truncates it anyway.
						FileStream fs = File.Create(sErrorFolderFile);
						fs.Close();
					}

					//初期化、または設定していないぱあい
					if (data.ErrorFolderPath == null)
					{
						// The null check above throws for a null data, which the catch turns into
						// false; otherwise only the local reference is replaced, and the caller's
						// object keeps its null path.
						data = new ErrorFolderSettingValue();
					}

					if (!SetErrorFolderSettingToFile(data, sErrorFolderFile))
					{
						logger.Debug("EnvironmentData SetErrorFolderSettings(): failed SetErrorFolderSettingToFile()");
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				logger.Error("EnvironmentData SetErrorFolderSettings(): ex.Message:" + ex.Message);
				return false;
			}
			finally
			{
				// Runs after success, failure and exception alike, still inside the lock; the
				// plain file is deleted only when encryption reports success, so after a failed
				// encryption it stays on disk.
				if (CommonMethods.CheckFileExist(sErrorFolderFile))
				{
					if (encryptFile.EncryptDataFile(sErrorFolderFile, sEncErrorFolderFile))
					{
						File.Delete(sErrorFolderFile);
					}
				}
			}

			logger.Debug("EnvironmentData SetErrorFolderSettings(): unlock object");
			return true;
		}

		/// <summary>
		/// 異常移動先フォルダ情報を格納クラスを引数として返す
		/// </summary>
		public ErrorFolderSettingValue GetErrorFolderSettings()
		{
			logger.Debug("EnvironmentData GetErrorFolderSettings(): starting GetErrorFolderSettings");
			// This read path takes the same lock as the setter, so it cannot interleave with a
			// writer using the same plain file.
			lock (lockObject)
			try
			{
				// Unlike the setter, a failed decrypt ends the read with null; the finally below
				// still runs.
				if (!encryptFile.DecryptDataFile(sEncErrorFolderFile, sErrorFolderFile))
				{
				    logger.Error("EnvironmentData GetErrorFolderSettings(): failed DecryptDataFile():");
				    return null;
				}

				if (!CommonMethods.CheckFileExist(sErrorFolderFile))
				{
				    logger.Debug("EnvironmentData GetErrorFolderSettings(): file is not existing:" + sErrorFolderFile);
				    return null;
				}

                //異常移動先フォルダ情報をファイルから取得
                ErrorFolderSettingValue data = GetErrorFolderSettingFromFile(sErrorFolderFile);

				//正常終了
				return data;
			}
			finally
			{
				// Re-encrypts even on this read path, so every get rewrites the encrypted file
				// from the plain copy.
				if (CommonMethods.CheckFileExist(sErrorFolderFile))
				{
					if (encryptFile.EncryptDataFile(sErrorFolderFile, sEncErrorFolderFile))
					{
						File.Delete(sErrorFolderFile);
					}
				}
			}
		}
		#endregion

		#region 〇DataFileからデータ取得
		/// <summary>
		/// ファイルから設定を取得
		/// </summary>
		/// <returns></returns>
		private ErrorFolderSettingValue GetErrorFolderSettingFromFile(string sFilePath)
		{
			// Scans every element in document order; any errorfolderpath element sets the path,
			// and a later one overwrites an earlier one. The method returns null when the file is
			// missing or cannot be parsed, including an empty file, since XmlTextReader throws on
			// a document without a root element.
			ErrorFolderSettingValue tSettingInfo = new ErrorFolderSettingValue();

			// 存在確認
			if (!CommonMethods.CheckFileExist(sFilePath))
			{
				logger.Debug("EnvironmentData GetErrorFolderSettingFromFile(): not existing ErrorFolderSettings.xml");
				return null;
			}

			// 設定ファイルデータ格納用文字
			XmlTextReader reader = null;

			try
			{
				reader = new XmlTextReader(sFilePath);
				// A DOCTYPE in the file makes Read throw, which the catch turns into null.
				reader.DtdProcessing = DtdProcessing.Prohibit;

				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						string nodeName = reader.LocalName;
						switch (nodeName)
						{
							// 異常移動先フォルダ
							case XML_TAG_ERRORFOLDERPATH:
								// ReadString returns the element's text, e.g.
								// <errorfolderpath>D:\err</errorfolderpath> gives "D:\err".
								tSettingInfo.ErrorFolderPath = reader.ReadString();
								break;
							default:
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				logger.Error("EnvironmentData GetErrorFolderSettingFromFile(): ex.Message:" + ex.Message);
				return null;
			}
			finally
			{
				reader.Close();
			}

			return tSettingInfo;
		}
		#endregion

		#region 〇DataFileへ保存
		/// <summary>
		/// ファイルに異常移動先フォルダ情報を登録
		/// </summary>
		/// <param name="value"></param>
		/// <param name="sFilePath"></param>
		/// <returns></returns>
		private bool SetErrorFolderSettingToFile(ErrorFolderSettingValue value, string sFilePath)
		{
			// 存在確認
			if (!CommonMethods.CheckFileExist(sFilePath))
			{
				logger.Debug("EnvironmentData SetErrorFolderSettingToFile(): not existing ErrorFolderSettings.xml");
				return false;
			}

			// 設定ファイルデータ書き込み用
			XmlTextWriter writer = null;

			try
			{
				// The constructor creates or truncates the file, so the check above only enforces
				// the call contract, not the content.
				writer = new XmlTextWriter(sFilePath, System.Text.Encoding.UTF8);

				writer.Formatting = Formatting.Indented;
				// Produces errorfoldersetting > data > errorfolderpath; the reader matches only
				// the inner tag name.
				writer.WriteStartDocument();

				// 全体の開始タグ
				writer.WriteStartElement(XML_TAG_ERRORFOLDERSETTING);

				// <data>
				writer.WriteStartElement(XML_TAG_DATA);
				// 異常移動先フォルダ
				writer.WriteElementString(XML_TAG_ERRORFOLDERPATH, value.ErrorFolderPath);
				// </data>
				writer.WriteEndElement();

				// 全体の終了タグ
				writer.WriteEndElement();
			}
			catch (Exception ex)
			{
				logger.Error("EnvironmentData SetErrorFolderSettingToFile(): ex.Message:" + ex.Message);
				return false;
			}
			finally
			{
				if (writer != null)
				{
					// Close flushes the UTF-8 output; the file is complete only after this, which
					// the caller's encrypt step relies on.
					writer.Close();
				}
			}

			return true;
		}
		#endregion
	}
}
