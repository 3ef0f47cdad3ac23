/*
 * Chooses where config table bytes come from and hands them out as ByteBuf objects. OnInit picks a
 * path set by AppManager.IsAdvancedVerSion, turns on direct disk reads when a marker file exists
 * under FileUtil.DataPath, and loads and references the config asset bundle. loadConfigByte then
 * reads from disk or from that bundle, depending on isDirectRead. OnDestroy releases the bundle
 * reference and drops the tables, while Reset only drops the tables. GetHeaddressFrameConfig
 * builds its lookup dictionary lazily on first use.
 */
using System.Collections.Generic;
using Bright.Serialization;
using cfg.Other;
using UnityEngine;
using Random = UnityEngine.Random;

namespace cfg
{
    public partial class ConfigManager : Manager<ConfigManager>
    {
        protected override void OnInit()
        {
            Log.DebugHigh("ConfigManager：开始初始化~！");
            base.OnInit();
            
            // Only the marker file's existence matters; its contents are never read.
            if (System.IO.File.Exists(FileUtil.DataPath + "/我要读取配表"))
                isDirectRead = true;

            // The two branches differ only in the _L folder suffix and the key hashed for the
            // bundle name. excelConfigResPath keeps a {0} that loadConfigByte fills with the table
            // name.
            if (AppManager.IsAdvancedVerSion)
            {
                excelConfigResPath = "Assets/Res/Config/ExcelGeneral/{0}.bytes";
                directReadPathRoot = FileUtil.DataPath + "/ExcelGeneral";
                excelConfigABName = $"{FileUtil.GetStrMd5("excelconfig", true).ToLower()}.b";
            }
            else
            {
                excelConfigResPath = "Assets/Res/Config/ExcelGeneral_L/{0}.bytes";
                directReadPathRoot = FileUtil.DataPath + "/ExcelGeneral_L";
                excelConfigABName = $"{FileUtil.GetStrMd5("excelconfig_l", true).ToLower()}.b";
            }

            if (isDirectRead)
                UnityEngine.Debug.Log("directReadPathRoot=" + directReadPathRoot);
            
            // The bundle is loaded even in direct-read mode. If it is missing, res stays null and
            // every bundle-mode loadConfigByte call returns null.
            res = ResourceManager.Instance.LoadResByABName(excelConfigABName);
            if (res != null) res.AddReference();
            else
                Log.Error($"没有找到配置文件AB：{excelConfigABName}");
        }

        protected override void OnDisConnect()
        {
            
        }

        protected override void OnDestroy()
        {
            if (res != null)
                res.SubReference();
            // Nulling res after SubReference keeps a second OnDestroy from releasing the reference
            // twice.
            res = null;
            destroyTable();
        }

        /// <summary>
        /// Returns null when the file or asset is missing, so callers must check. Example: fileName
        /// "x" in bundle mode on the advanced version resolves to
        /// Assets/Res/Config/ExcelGeneral/x.bytes.
        /// </summary>
        public Bright.Serialization.ByteBuf loadConfigByte(string fileName)
        {
            
            byte[] buff = null;
            if (isDirectRead)
            {
                var path =  directReadPathRoot + "/" + fileName + ".bytes";
                UnityEngine.Debug.Log("path="+ path);
                if (System.IO.File.Exists(path))
                    buff = System.IO.File.ReadAllBytes(path);
                else
                    Log.Error("Can't find config file:" + path);
            }
            else
            {
                if (res == null)
                    return null;
                var resFilePath = string.Format(excelConfigResPath, fileName);
                var file = res.GetAsset<TextAsset>(resFilePath);
                if (file != null)
                    buff = file.bytes;
                else
                    Log.Error($"Can't find config:{fileName} (path={resFilePath}) in Config AB...");
            }

            if (buff != null) return new ByteBuf(buff);
            else
            {
                return null;
            }
        }

        public HeaddressFrameConfig GetHeaddressFrameConfig(uint accessoryAnimId)
        {
            HeaddressFrameConfig config;
            //如果字典为空，则初始化
            if (dicHeaddressConfig == null || dicHeaddressConfig.Count == 0)
            {
                // The dictionary is rebuilt whenever it is null or empty, so an empty table
                // triggers a rebuild on every call.
                dicHeaddressConfig = new Dictionary<uint, HeaddressFrameConfig>();
                TbHeaddressFrameConfig configTable = GetTbHeaddressFrameConfig();
                for (int i = 0, count = configTable.DataList.Count; i < count; i++)
                {
                    var item = configTable.DataList[i];
                    // Keyed by Grano cast to uint; a duplicate Grano overwrites the earlier row
                    // instead of throwing.
                    dicHeaddressConfig[(uint)item.Grano] = item;
                }
            }

            if (dicHeaddressConfig.TryGetValue(accessoryAnimId, out config))
            {
                return config;
            }

            return null;
        }

        public void Reset()
        {
            destroyTable();
        }
    }
}
