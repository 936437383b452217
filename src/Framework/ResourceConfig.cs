/*
 * Names the resource config, version and bundle list files and the bundle folder, alongside a
 * server string field.
 */
using Framework;
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace Framework
{
	/// <summary>
	/// 版本控制配置表，用于控制分发版本和热更版本
	/// </summary>
	public class ResourceConfig
	{
		public const string RESOURCE_CONFIG_FILE = "ResourceConfig.json";
		public const string VERSION_FILE = "Version.txt";
		public const string BUNDLES_FILE = "Bundles.txt";
		public const string BUNDLES_DIR = "Bundles";

		public string server;
	}
}
