/*
 * Holds two plain property sets, one for each device and one for shared settings, plus a static
 * helper that writes such an object to an XML file and reads it back with XmlSerializer. Save and
 * Load must be called with the same type T, because the serializer maps each public read-write
 * property to an element of the same name.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace PoE_Con
{
    public class Device
    {
        /// <summary>
        /// XmlSerializer builds instances through a public parameterless constructor, so one must
        /// remain if other constructors are added.
        /// </summary>
        public Device()
        {

        }
        //XMLプロパティ
        public string Number { get; set; }
        /// <summary>
        /// Each property name is also its XML element name, so renaming one leaves that value in
        /// existing files unread, and it loads as null or 0.
        /// </summary>
        public string 接続先IPアドレス { get; set; }
        public string 接続先パスワード { get; set; }
        public string 機器名称 { get; set; }
        public string 接点1名称 { get; set; }
        public string 接点2名称 { get; set; }
        public string 接点3名称 { get; set; }
        public string 接点4名称 { get; set; }
        public string 接点5名称 { get; set; }
        public string ウォッシャー自動化 { get; set; }
        public int クリーニング実施間隔 { get; set; }
        public string クリーニング開始時間 { get; set; }
        public string クリーニング終了時間 { get; set; }
        public int 定期クリーニングウォッシャー回数 { get; set; }
        public int 定期クリーニングワイパー回数 { get; set; }
        public int 連続クリーニング回数 { get; set; }
        public string 連続クリーニング間隔 { get; set; }
        public string ワイパー自動化 { get; set; }
        public int ワイパー起動サイクル { get; set; }
        public int クリーニング時のワイパー回数 { get; set; }
        public int 最大継続時間 { get; set; }
        public int CH4しきい値 { get; set; }
        public int 降雨センサー選択 { get; set; }

    }

    public class DeviceCommon
    {
        public DeviceCommon()
        {

        }

        //XMLプロパティ
        public bool ControlBox { get; set; }
        public int RainStop { get; set; }
        public bool RainExeSetting { get; set; }
        public string ErrLogFolder { get; set; }
        public string LogFolder { get; set; }
        public bool LogFlg { get; set; }
        public int DispNum { get; set; }
        public bool OffMode { get; set; }
        public int OffTime { get; set; }
        public bool WasherAll { get; set; }
        public bool WiperAll { get; set; }
        public int WasherAutoOff { get; set; }
        public int WiperAutoOff { get; set; }
        public bool Auto { get; set; }
        public DateTime IntroductionDate { get; set; }
        public int StatusXmlErrCnt { get; set; }
        public int DeleteLog { get; set; }
    }

    public static class XMLctrl
    {
        //設定ファイル（実行フォルダー）
        public const string 共通設定ファイル = "DeviceCommon.xml";
        /// <summary>
        /// These are bare file names, so StreamReader and StreamWriter resolve them against the
        /// process's current directory.
        /// </summary>
        public const string 機器設定ファイル = "Device.xml";

        /// <summary>
        /// Reads a settings file written by Save.
        /// </summary>
        public static T Load<T>(string path)
        {
            // A missing file throws FileNotFoundException, and malformed XML makes Deserialize
            // throw InvalidOperationException.
            using (var reader = new StreamReader(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static void Save<T>(string path, T obj)
        {
            // StreamWriter replaces any existing file and writes UTF-8, and disposing it flushes
            // the data so a later Load sees it.
            using (var writer = new StreamWriter(path))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
            }
        }
    }
}
