/*
 * Holds shared constants and process-wide state: a registry path, a set of capability bit flags,
 * product identity values and licensing counters, all read through the class itself.
 */
using System;

namespace FENVEZA
{
	public sealed class modFENVEZA
	{

            public const string BaseRegistryKey = "HKEY_LOCAL_MACHINE" + @"\Software\Cinemar\FENVEZA.NET";

			// MLFuture referenced object elements
			public const int MLCapabilitiesNone = 0;
			/// <summary>
			/// Each capability is a distinct power of two, so they combine with bitwise OR; for
			/// example, Startup plus Shutdown gives 2 | 16 = 18, and None (0) sets no bits.
			/// </summary>
			public const int MLCapabilitiesSVars = 1;
			public const int MLCapabilitiesStartup = 2;
			public const int MLCapabilitiesReg = 4;
			public const int MLCapabilitiesFamily = 8;
			public const int MLCapabilitiesShutdown = 16;
			public const int MLCapabilitiesSubscription = 32;
			public const int MLCapabilitiesNotify = 64;
			public const int MLCapabilitiesReady = 128;
			public const string MLFamilyName = "DoNothing";

			// MPAS Operational variables
			public const Int64 ProductID = 14;
			public const string ProductName = "FENVEZA .NET Driver for MLServer";
			public const string AltProductName = "FENVEZA";
			public const Int64 ProductMajorVersion = 1;
			public const Int64 ProductMinorVersion = 0;
			public const string ProductHash = "PRODUCT_HASH_PLACEHOLDER";
			public const string ProductGUID = "{2C956903-22DC-44E2-8E53-BE375055A8A2}";
			public const string ProductEval = "EVAL_KEY_PLACEHOLDER";

			// Other constants
			public const string PurchaseURL = "http://www.plugins.example/fenveza/";

			// MPAS Community variables
			public static bool IsLicensed;
			/// <summary>
			/// These are static and mutable, so every caller in the process shares one value rather
			/// than one per instance.
			/// </summary>
			public static Int64 LicensedUnits;
			public static Int64 ActivatedUnits;
	}
}
