/*
 * Reference-counts the shared unmanaged setup: only the first InitializeComponent call performs
 * it, and only the UninitializeComponent call that reaches zero cleans up the parser.
 */
using ManagedInterfaces;
using System;

namespace TormeraComponents
{
	internal class CommonTormeraComponent
	{
		public static int componentsCount = 0;

		public static unsafe void InitializeComponent(ITormeraSettings tormeraSettings)
		{
			++componentsCount;
			if (componentsCount > 1)
			{
				return;
			}

			Module1.xmlInitParser();
			Module1.xmlCheckVersion(20631);
			*Module1.__xmlSaveNoEmptyTags() = 1;

			IntPtr pRSConfig = tormeraSettings.getUnmanagedRSConfig();
			RSConfig* pConfig = (RSConfig*)pRSConfig.ToPointer();
			IntPtr pModuleInfo = tormeraSettings.getUnmanagedModuleInfo();
			CRSModule* pModule = (CRSModule*)pModuleInfo.ToPointer();
			IntPtr pTranslatableStrings = tormeraSettings.getTranslatableStrings();
			Module1.InitTranslatableStringStruct((CTranslatableStrings*)pTranslatableStrings.ToPointer());
			tormeraSettings.SetLanguageInDll(1);

			// Initialize all unmanaged components
			Module1.StorageComponentInitialize(pConfig, pModule);
			Module1.CacheComponentInitialize(pConfig, pModule);
			Module1.DownloadComponentInitialize(pConfig);
			Module1.CookieComponentInitialize(pConfig);
			Module1.CurlComponentInitialize(pConfig);
			Module1.NetworkStatusComponentInitialize(pConfig);
			Module1.AdditionalComponentInitialize(pConfig);
		}

		public static void UninitializeComponent()
		{
			--componentsCount;
			if (0 != componentsCount)
			{
				return;
			}
			Module1.xmlCleanupParser();
		}
	}
}
