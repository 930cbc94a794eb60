/*
 * Wraps Windows Core Audio device, endpoint volume and audio session calls in static methods that
 * return a bool and log any caught exception rather than throwing it. Methods that touch COM
 * objects first take the audio lock from bfData.eIKJ. They hold each COM pointer in a pIJO.AIJB
 * wrapper inside nested using blocks, so each wrapper is released on every exit path.
 * Default-device and id or name lookups read a device list reached through the lock token, while
 * GetDevicesDONOTUSE builds such a list fresh and hands it to a callback before the lock is
 * released. Per-application volume and mute calls search by process id first and fall back to
 * matching the executable path, with lambdas writing HRESULTs into captured locals that the caller
 * checks afterwards.
 */
namespace Wct
{
	using System;
	using System.Collections.Generic;
	using BFClientTools.BFNativeEnums;
	using BFClientTools.BFNativeInterfaceHelpers;
	using BFClientTools.BFNativeInterfaces;
	using BFClientTools.BFPublicEnums;
	using static ElvoRio.BFNativeEnums;
	using static ElvoRio.BFNativeInterfaces;
	using static ElvoRio.BFNativeInterfaceHelpers;
	using rcz;
	using zIfU;

	/// <summary>
	/// Declared abstract and holding only static members here, so it is used through its type name.
	/// IcP is built once by the static constructor.
	/// </summary>
	public abstract class ncV
	{
		/// <summary>
		/// Callback type for GetDevicesDONOTUSE. It receives the open lock token and the sorted
		/// device list and runs before that lock is released, so whatever it does with the token
		/// happens while the lock is still held.
		/// </summary>
		internal delegate void RE3K(hIMT.TIMd<zIfU.BFData.VEwP>.rEec lockToken, List<Icb> audioDevices);

		/// <summary>
		/// The volume helper passes the activated object inside the wrapper's using block, which
		/// ends right after the callback returns.
		/// </summary>
		private delegate void AudioEndpointVolumeCallback(IAudioEndpointVolume audioEndpointVolume);

		private delegate void SimpleAudioVolumeCallback(ISimpleAudioVolume simpleAudioVolume);

		/// <summary>
		/// Placeholder device with empty strings, both default flags false and state NotPresent.
		/// GetDefaultDevice hands it out, with a true result, when no listed device is flagged for
		/// the requested role.
		/// </summary>
		public static readonly Icb IcP;

		internal static ncV Jn3b;

		/// <summary>
		/// FnLg.znLS.zY7Q runs before IcP is built, and both happen before any static member of the
		/// class is used.
		/// </summary>
		static ncV()
		{
			FnLg.znLS.zY7Q();

			IcP = new Icb(string.Empty, string.Empty, string.Empty, false, false, IMMDeviceEDeviceState.NotPresent);
		}

		/// <summary>
		/// qn3z is true while Jn3b is null. Dnil returns Jn3b as it is, null included.
		/// </summary>
		internal static bool qn3z() => Jn3b == null;

		internal static ncV Dnil() => Jn3b;

		public static bool xco()
		{
			bool varlocal_analyzedByBFToolsTest;

			// BFData.TIsX is checked before BFData.xIsT() is called, so xIsT is reached only when
			// TIsX is non-null.
			if (BFData.TIsX == null)
			{
				return false;
			}

			// Only the listed products may use this class. With no BFData instance set up, the
			// answer is always false.
			varlocal_analyzedByBFToolsTest = BFData.xIsT().ProductID switch
			{
				BFProductID.DONOTUSE_BFToolsTest_DONOTUSE or BFProductID.DONOTUSE_BFSysInfo_DONOTUSE or BFProductID.DONOTUSE_BFToolsWinFormsTest_DONOTUSE or BFProductID.DONOTUSE_BFCustomerTest_DONOTUSE or BFProductID.DONOTUSE_BFWebWrapper_DONOTUSE or BFProductID.ClipboardFusion or BFProductID.CalroRel or BFProductID.VoiceBot => true,
				_ => false
			};

			return varlocal_analyzedByBFToolsTest;
		}

		/// <summary>
		/// Render maps to eRender and Recording maps to eCapture. Any other value throws, and every
		/// caller here catches that, logs it and returns false.
		/// </summary>
		private static IMMDeviceEDataFlow ConvertBFAudioDeviceModeEnumToIMMDeviceEDataFlow(BFAudioDeviceModeEnum mode)
		{
			return mode switch
			{
				BFAudioDeviceModeEnum.Render => IMMDeviceEDataFlow.eRender,
				BFAudioDeviceModeEnum.Recording => IMMDeviceEDataFlow.eCapture,
				_ => throw new Exception("Invalid BFAudioDeviceModeEnum passed to ConvertBFAudioDeviceModeEnumToIMMDeviceEDataFlow(): " + mode.ToString())
			};
		}

		/// <summary>
		/// Console maps to the eMultimedia role, not to eConsole, and Communications maps to
		/// eCommunications. Other values throw.
		/// </summary>
		private static IMMDeviceERole ConvertBFAudioDeviceRoleEnumToIMMDeviceERole(BFAudioDeviceRoleEnum role)
		{
			return role switch
			{
				BFAudioDeviceRoleEnum.Console => IMMDeviceERole.eMultimedia,
				BFAudioDeviceRoleEnum.Communications => IMMDeviceERole.eCommunications,
				_ => throw new Exception("Invalid BFAudioDeviceRoleEnum passed to ConvertBFAudioDeviceRoleEnumToIMMDeviceERole(): " + role.ToString())
			};
		}

		/// <summary>
		/// Scans the mode's device list reached through the lock token and returns the first device
		/// whose AYn is set (Console) or whose FYc is set (Communications). When nothing matches,
		/// or the role is neither value, device is IcP and the result is still true. Only an
		/// exception gives false, with device null.
		/// </summary>
		public static bool GetDefaultDevice(BFData bfData, BFAudioDeviceModeEnum mode, BFAudioDeviceRoleEnum role, out Icb device)
		{
			try
			{
				using (var varlockToken = bfData.eIKJ.Lock("GetDefaultDevice()"))
				{
					// List order decides the winner if more than one device carries the flag for
					// the role.
					foreach (var audioDevice in varlockToken.hEe6().DEwb(bfData, mode))
					{
						switch (role)
						{
							case BFAudioDeviceRoleEnum.Console:
								if (audioDevice.AYn)
								{
									device = audioDevice;
									return true;
								}

								break;

							case BFAudioDeviceRoleEnum.Communications:
								if (audioDevice.FYc)
								{
									device = audioDevice;
									return true;
								}

								break;
						}
					}
				}

				device = IcP;
				return true;
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("Failed to get the default audio device. mode: " + mode.ToString() + ", role: " + role.ToString(), varlocalException);

				device = null;
				return false;
			}
		}

		/// <summary>
		/// Passes deviceId through G9H.L9r.t9D and returns the first device in the mode's list
		/// whose vYI equals the result. Empty input and no match both throw inside the try, so both
		/// end in the same logged path: false with device null.
		/// </summary>
		public static bool GetDeviceById(BFData bfData, BFAudioDeviceModeEnum mode, string deviceId, out Icb device)
		{
			try
			{
				deviceId = G9H.L9r.t9D(deviceId);

				// This tests the value returned by t9D, not the raw argument.
				if (string.IsNullOrEmpty(deviceId))
				{
					throw new Exception("A valid deviceId string is required.");
				}

				using (var varlockToken = bfData.eIKJ.Lock("GetDeviceById()"))
				{
					foreach (var currentDevice in varlockToken.hEe6().DEwb(bfData, mode))
					{
						// The comparison is ordinal and ignores case, so "{ABC}" matches "{abc}",
						// but ids that differ in any other character do not.
						if (qMW.QM4.EqualsOrdinalIgnoreCase(currentDevice.vYI, deviceId))
						{
							device = currentDevice;
							return true;
						}
					}
				}

				throw new Exception("Unable to find device in audio devices list with the given deviceId.");
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("Unable to find device in audio devices list with the given deviceId: " + Wma.tme.jmx(deviceId), varlocalException);

				device = null;
				return false;
			}
		}

		/// <summary>
		/// Makes deviceId the system default endpoint for one role through IPolicyConfigVista. It
		/// then refreshes the cached device list and reads the default back only to log whether the
		/// change took. mode plays no part in the endpoint call, which takes just the id and role;
		/// it is used for the read-back and the log. An empty id, an unmapped role or anything
		/// thrown gives false. Otherwise the result is true whatever the read-back found.
		/// </summary>
		public static bool SetDefaultDeviceById(BFData bfData, string deviceId, BFAudioDeviceModeEnum mode, BFAudioDeviceRoleEnum role, string reason)
		{
			Icb varcurrentDefaultDevice;

			try
			{
				deviceId = G9H.L9r.t9D(deviceId);

				if (string.IsNullOrEmpty(deviceId))
				{
					throw new Exception("DeviceId parameter cannot be empty.");
				}

				dITI.wITl.VITc($"DirectAudio.SetDefaultDevice() mode: {mode}, role: {role}, deviceId: {deviceId}\r\nReason: {reason}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

				using (bfData.eIKJ.Lock("SetDefaultDeviceById(): " + reason))
				{
					// A new policy config object is created for each call and is held only while
					// the audio lock is held.
					using (var varpolicyConfig = new pIJO.AIJB<IPolicyConfigVista>(true, "PolicyConfigVista", new CPolicyConfigClientVista() as IPolicyConfigVista))
					{
						Melvorix.ExceptionHelper.esD(varpolicyConfig.kIJ3().SetDefaultEndpoint(deviceId, ConvertBFAudioDeviceRoleEnumToIMMDeviceERole(role)), "The call to IPolicyConfigVista.SetDefaultEndpoint() failed", "");

						// A pause built by FS5.cSh.OSi from 100m separates two identical
						// SetDefaultEndpoint calls, and esD receives each call's result with the
						// same message.
						XI11.nI1k.Sleep(FS5.cSh.OSi(100m), false);

						Melvorix.ExceptionHelper.esD(varpolicyConfig.kIJ3().SetDefaultEndpoint(deviceId, ConvertBFAudioDeviceRoleEnumToIMMDeviceERole(role)), "The call to IPolicyConfigVista.SetDefaultEndpoint() failed", "");
					}
				}

				// The refresh runs after the lock block has ended and before the read-back below.
				bfData.UpdateCachedAudioDevicesDONOTUSE("SetDefaultDeviceById()", false, false);

				// All three branches only log, and none changes the return value. A failed
				// read-back, a different default id (compared ordinally, ignoring case) and a
				// match all lead to the same true result.
				if (!GetDefaultDevice(bfData, mode, role, out varcurrentDefaultDevice) || varcurrentDefaultDevice == null)
				{
					dITI.wITl.VITc($"DirectAudio.SetDefaultDevice() failed! The default device could not be read. mode: {mode}, role: {role}, deviceId: {deviceId}\r\nReason: {reason}", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
				}
				else if (!qMW.QM4.EqualsOrdinalIgnoreCase(varcurrentDefaultDevice.vYI, deviceId))
				{
					dITI.wITl.VITc($"DirectAudio.SetDefaultDevice() failed! Current default device: {varcurrentDefaultDevice}, mode: {mode}, role: {role}, deviceId: {deviceId}\r\nReason: {reason}", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
				}
				else
				{
					dITI.wITl.VITc($"DirectAudio.SetDefaultDevice() succeeded. Current default device: {varcurrentDefaultDevice}, mode: {mode}, role: {role}, deviceId: {deviceId}\r\nReason: {reason}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				}

				return true;
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);

				return false;
			}
		}

		/// <summary>
		/// Passes deviceName through G9H.L9r.t9D, then calls SetDefaultDeviceById for every device
		/// in the mode's list whose VYj equals it, ignoring case. The result of each of those calls
		/// is ignored. varnumberOfUpdateFound counts name matches, so true means at least one
		/// device had the name, not that a set worked.
		/// </summary>
		public static bool SetDefaultDeviceByName(BFData bfData, string deviceName, BFAudioDeviceModeEnum mode, BFAudioDeviceRoleEnum role, string reason)
		{
			try
			{
				deviceName = G9H.L9r.t9D(deviceName);

				if (string.IsNullOrEmpty(deviceName))
				{
					throw new Exception("DeviceName parameter cannot be empty.");
				}

				dITI.wITl.VITc($"DirectAudio.SetDefaultDeviceByName() mode: {mode}, role: {role}, deviceName: {deviceName}\r\nReason: {reason}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

				var varnumberOfUpdateFound = 0;

				using (var varlockToken = bfData.eIKJ.Lock("SetDefaultDeviceByName()"))
				{
					// SetDefaultDeviceById runs while this method still holds its lock token, and
					// it calls bfData.eIKJ.Lock again inside. With two devices of the same name,
					// both are set in list order, one after the other.
					foreach (var audioDevice in varlockToken.hEe6().DEwb(bfData, mode))
					{
						if (qMW.QM4.EqualsOrdinalIgnoreCase(audioDevice.VYj, deviceName))
						{
							// The reason passed on names this method and the device name, for
							// example "SetDefaultDeviceByName(Speakers)", so the inner log lines
							// show where the call came from.
							SetDefaultDeviceById(bfData, audioDevice.vYI, mode, role, string.Concat("SetDefaultDeviceByName(", deviceName, ")"));
							++varnumberOfUpdateFound;
						}
					}
				}

				// Zero matches throw into the catch below, so an unknown name is logged and
				// returns false.
				if (varnumberOfUpdateFound == 0)
				{
					throw new Exception("Unable to find device in audio devices list with the given deviceName.");
				}

				return true;
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("DirectAudio.SetDefaultDeviceByName() failed! deviceName: " + Wma.tme.jmx(deviceName), varlocalException);

				return false;
			}
		}

		/// <summary>
		/// Reads the peak meter value of the default endpoint for mode in the multimedia role
		/// through IAudioMeterInformation. The float peak is converted to decimal unchanged. Any
		/// failure, including an unmapped mode, is logged and returns false with peak 0.
		/// </summary>
		public static bool GetAudioMeterInformationPeakValue(BFData bfData, BFAudioDeviceModeEnum mode, out decimal peak)
		{
			try
			{
				using (bfData.eIKJ.Lock("GetAudioMeterInformationPeakValue()"))
				{
					using (var deviceEnumerator = new pIJO.AIJB<IMMDeviceEnumerator>(true, "MMDeviceEnumerator", new CMMDeviceEnumerator() as IMMDeviceEnumerator))
					{
						// The device wrapper is created empty and filled through the out argument
						// of GetDefaultAudioEndpoint.
						using (var multimediaDevice = new pIJO.AIJB<IMMDevice>(true, "MMDevice"))
						{
							Melvorix.ExceptionHelper.RsC(deviceEnumerator.kIJ3().GetDefaultAudioEndpoint(ConvertBFAudioDeviceModeEnumToIMMDeviceEDataFlow(mode), IMMDeviceERole.eMultimedia, out multimediaDevice.qIJZ), "Failed to get the default audio endpoint.", "");

							using (var audioMeter = new pIJO.AIJB<IAudioMeterInformation>(true, "AudioMeterInformation"))
							{
								var audioMeterInformationGuid = new Guid("C02216F6-8C67-4B5B-9D00-D008E73E0064");
								Melvorix.ExceptionHelper.RsC(multimediaDevice.kIJ3().Activate(ref audioMeterInformationGuid, CoCreateInstanceContextFlags.ALL, IntPtr.Zero, out audioMeter.WIJy), "Failed to get IAudioMeterInformation.", "");
								Melvorix.ExceptionHelper.esD(audioMeter.kIJ3().GetPeakValue(out var peakValue), "Failed to get the peak value.", "");
								peak = (decimal)peakValue;
								return true;
							}
						}
					}
				}
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);

				peak = default;
				return false;
			}
		}

		/// <summary>
		/// Runs the callback on the volume control of the default multimedia render endpoint while
		/// the audio lock is held. Errors are logged and swallowed, so the callback simply never
		/// runs, and callers keep their preset E_FAIL result.
		/// </summary>
		private static void GetAudioEndpointVolumeControl(BFData bfData, AudioEndpointVolumeCallback methodGetAudioEndpointVolumeControl)
		{
			try
			{
				using (bfData.eIKJ.Lock("GetAudioEndpointVolumeControl()"))
				{
					using (var deviceEnumerator = new pIJO.AIJB<IMMDeviceEnumerator>(true, "MMDeviceEnumerator", new CMMDeviceEnumerator() as IMMDeviceEnumerator))
					{
						using (var multimediaDevice = new pIJO.AIJB<IMMDevice>(true, "MMDevice"))
						{
							// The flow is always render and the role is always multimedia, so
							// GetMute, SetMute, GetVolume and SetVolume act only on the default
							// playback endpoint and take no mode.
							Melvorix.ExceptionHelper.RsC(deviceEnumerator.kIJ3().GetDefaultAudioEndpoint(IMMDeviceEDataFlow.eRender, IMMDeviceERole.eMultimedia, out multimediaDevice.qIJZ), "Failed to get the default audio endpoint.", "");

							using (var audioEndpointVolume = new pIJO.AIJB<IAudioEndpointVolume>(true, "AudioEndpointVolumeControl"))
							{
								// Type.GUID yields the interface id declared on
								// IAudioEndpointVolume, which is passed to Activate.
								var audioEndpointVolumeInterfaceCOMClassGuid = typeof(IAudioEndpointVolume).GUID;
								Melvorix.ExceptionHelper.RsC(multimediaDevice.kIJ3().Activate(ref audioEndpointVolumeInterfaceCOMClassGuid, default(CoCreateInstanceContextFlags), IntPtr.Zero, out audioEndpointVolume.WIJy), "Failed to get IAudioEndpointVolume.", "");

								// The callback runs at most once per call and only inside this
								// using block, so the endpoint volume object is still held while
								// it works.
								methodGetAudioEndpointVolumeControl(audioEndpointVolume.kIJ3());
							}
						}
					}
				}
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);
			}
		}

		/// <summary>
		/// Walks every active render endpoint and every audio session on each. It calls the
		/// callback once for each session owned by processId that exposes ISimpleAudioVolume. A
		/// process with sessions on two endpoints gets the callback twice, so a caller's captured
		/// HRESULT holds the last session's result. Zero callbacks, a zero id or any thrown COM
		/// failure end in the logged catch and return false.
		/// </summary>
		[zcq.Gca]
		private static bool GetVolumeControlByProcessId(BFData bfData, uint processId, SimpleAudioVolumeCallback methodGetVolumeControlByProcessId)
		{
			try
			{
				// processId is unsigned, so this check rejects only 0.
				if (processId <= 0u)
				{
					throw new Exception("The provided processId is invalid.");
				}

				var methodWasFoundAndClosureWasInvoked = 0;

				using (bfData.eIKJ.Lock("GetVolumeControlByProcessId()"))
				{
					using (var varenumerator = new pIJO.AIJB<IMMDeviceEnumerator>(true, "MMDeviceEnumerator", new CMMDeviceEnumerator() as IMMDeviceEnumerator))
					{
						using (var varendpoints = new pIJO.AIJB<IMMDeviceCollection>(true, "MMDeviceCollection"))
						{
							Melvorix.ExceptionHelper.RsC(varenumerator.kIJ3().EnumAudioEndpoints(IMMDeviceEDataFlow.eRender, IMMDeviceEDeviceState.Active, out varendpoints.qIJZ), "Failed to enumerate the audio endpoints.", "");
							Melvorix.ExceptionHelper.RsC(varendpoints.kIJ3().GetCount(out var varcount), "Failed to get count of endpoint devices.", "");

							// Having no active render endpoint at all counts as an error, which
							// ends in the same false result as finding no session.
							if (varcount == 0u)
							{
								throw new Exception("No audio endpoints of data flow: IMMDeviceEDataFlow.eRender, and device state: IMMDeviceEDeviceState.Active, where found.");
							}

							for (var deviceIndex = 0u; deviceIndex < varcount; deviceIndex++)
							{
								using (var vardevice = new pIJO.AIJB<IMMDevice>(true, "MMDevice"))
								{
									Melvorix.ExceptionHelper.RsC(varendpoints.kIJ3().Item(deviceIndex, out vardevice.qIJZ), "Failed to retrieve IMMDevice from IMMDeviceCollection", "");

									using (var varsessionManager = new pIJO.AIJB<IAudioSessionManager2>(true, "AudioSessionManager2"))
									{
										var varaudioSessionManager2COMClassGuid = typeof(IAudioSessionManager2).GUID;
										Melvorix.ExceptionHelper.RsC(vardevice.kIJ3().Activate(ref varaudioSessionManager2COMClassGuid, default(CoCreateInstanceContextFlags), IntPtr.Zero, out varsessionManager.WIJy), "Failed to get IAudioSessionManager2", "");

										using (var varsessionEnumerator = new pIJO.AIJB<IAudioSessionEnumerator>(true, "AudioSessionEnumerator: Get"))
										{
											varsessionManager.kIJ3().GetSessionEnumerator(out varsessionEnumerator.qIJZ);
											Melvorix.ExceptionHelper.RsC(varsessionEnumerator.kIJ3().GetCount(out var varsessionCount), "Failed to get count of audio sessions.", "");

											for (var sessionIndex = 0; sessionIndex < varsessionCount; sessionIndex++)
											{
												using (var varsessionControl = new pIJO.AIJB<IAudioSessionControl>(true, "AudioSessionControl"))
												{
													Melvorix.ExceptionHelper.RsC(varsessionEnumerator.kIJ3().GetSession(sessionIndex, out varsessionControl.qIJZ), "Failed to get the audio session.", "");

													// Sessions whose control lacks IAudioSessionControl2
													// are skipped, because the owning process id is read
													// through that interface.
													var varsessionControl2 = varsessionControl.qIJZ as IAudioSessionControl2;

													if (varsessionControl2 == null)
													{
														continue;
													}

													varsessionControl2.GetProcessId(out var varcurrentSessionProcessId);

													if (processId == varcurrentSessionProcessId)
													{
														// The same session object is cast again to
														// ISimpleAudioVolume. A session without it is passed
														// over and is not counted.
														var varsimpleVolume = varsessionControl.qIJZ as ISimpleAudioVolume;

														if (varsimpleVolume != null)
														{
															++methodWasFoundAndClosureWasInvoked;

															methodGetVolumeControlByProcessId(varsimpleVolume);
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}

				if (methodWasFoundAndClosureWasInvoked <= 0)
				{
					throw new Exception("No audio session was found for the provided process id.");
				}

				return true;
			}
			catch (Exception varlocalException)
			{
				// The log text starts with "0x", then vyB.xys.hyK of the id, then the process's
				// main file name.
				dITI.wITl.VITc("0x" + vyB.xys.hyK(processId, null) + " - " + aIRq.lIRa.GetProcessMainFileName(processId), varlocalException);

				return false;
			}
		}

		/// <summary>
		/// Does the same walk as GetVolumeControlByProcessId, but a session matches when its owning
		/// process's main file name ends with processPathEndsWith, compared ordinally and ignoring
		/// case. Several processes running the same executable all match and all get the callback.
		/// An empty argument returns false without logging. A null argument throws on Length, which
		/// is logged before false is returned.
		/// </summary>
		private static bool GetVolumeControlByProcessPathEndsWith(BFData bfData, string processPathEndsWith, SimpleAudioVolumeCallback methodGetVolumeControlByProcessPathEndsWith)
		{
			try
			{
				if (processPathEndsWith.Length == 0)
				{
					return false;
				}

				var methodWasFoundAndClosureWasInvoked = 0;

				using (bfData.eIKJ.Lock("GetVolumeControlByProcessPathEndsWith()"))
				{
					using (var varenumerator = new pIJO.AIJB<IMMDeviceEnumerator>(true, "MMDeviceEnumerator", new CMMDeviceEnumerator() as IMMDeviceEnumerator))
					{
						using (var varendpoints = new pIJO.AIJB<IMMDeviceCollection>(true, "MMDeviceCollection"))
						{
							Melvorix.ExceptionHelper.RsC(varenumerator.kIJ3().EnumAudioEndpoints(IMMDeviceEDataFlow.eRender, IMMDeviceEDeviceState.Active, out varendpoints.qIJZ), "Failed to enumerate the audio endpoints.", "");
							Melvorix.ExceptionHelper.RsC(varendpoints.kIJ3().GetCount(out var varcount), "Failed to get count of endpoint devices.", "");

							if (varcount == 0u)
							{
								throw new Exception("No audio endpoints of data flow: IMMDeviceEDataFlow.eRender, and device state: IMMDeviceEDeviceState.Active, where found.");
							}

							for (var deviceIndex = 0u; deviceIndex < varcount; deviceIndex++)
							{
								using (var vardevice = new pIJO.AIJB<IMMDevice>(true, "MMDevice"))
								{
									Melvorix.ExceptionHelper.RsC(varendpoints.kIJ3().Item(deviceIndex, out vardevice.qIJZ), "Failed to retrieve IMMDevice from IMMDeviceCollection", "");

									using (var varsessionManager = new pIJO.AIJB<IAudioSessionManager2>(true, "AudioSessionManager2"))
									{
										var varaudioSessionManager2COMClassGuid = typeof(IAudioSessionManager2).GUID;
										Melvorix.ExceptionHelper.RsC(vardevice.kIJ3().Activate(ref varaudioSessionManager2COMClassGuid, default(CoCreateInstanceContextFlags), IntPtr.Zero, out varsessionManager.WIJy), "Failed to get IAudioSessionManager2.", "");

										using (var varsessionEnumerator = new pIJO.AIJB<IAudioSessionEnumerator>(true, "AudioSessionEnumerator: Get"))
										{
											varsessionManager.kIJ3().GetSessionEnumerator(out varsessionEnumerator.qIJZ);
											Melvorix.ExceptionHelper.RsC(varsessionEnumerator.kIJ3().GetCount(out var varsessionCount), "Failed to get count of audio sessions.", "");

											for (var sessionIndex = 0; sessionIndex < varsessionCount; sessionIndex++)
											{
												using (var varsessionControl = new pIJO.AIJB<IAudioSessionControl>(true, "AudioSessionControl"))
												{
													Melvorix.ExceptionHelper.RsC(varsessionEnumerator.kIJ3().GetSession(sessionIndex, out varsessionControl.qIJZ), "Failed to get the audio session.", "");

													var varsessionControl2 = varsessionControl.qIJZ as IAudioSessionControl2;

													if (varsessionControl2 == null)
													{
														continue;
													}

													varsessionControl2.GetProcessId(out var varcurrentSessionProcessId);

													// For example, if GetProcessMainFileName returns a
													// value ending in "player.exe", the argument
													// "PLAYER.EXE" matches that session.
													if (qMW.QM4.EndsWithOrdinalIgnoreCase(aIRq.lIRa.GetProcessMainFileName(varcurrentSessionProcessId), processPathEndsWith))
													{
														var varsimpleVolume = varsessionControl.qIJZ as ISimpleAudioVolume;

														if (varsimpleVolume != null)
														{
															++methodWasFoundAndClosureWasInvoked;

															methodGetVolumeControlByProcessPathEndsWith(varsimpleVolume);
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}

				if (methodWasFoundAndClosureWasInvoked <= 0)
				{
					throw new Exception("No audio session was found for the provided process path for a volume to adjust.");
				}
				else
				{
					return true;
				}
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("Failed to GetVolumeControlByProcessPathEndsWith(), processPathEndsWith: " + processPathEndsWith, varlocalException);

				return false;
			}
		}

		/// <summary>
		/// Returns the mute state of the default render endpoint.
		/// </summary>
		public static bool GetMute(BFData bfData, out bool isMuted)
		{
			HResultCodesEnum tempHr;
			bool tempIsMute;

			tempIsMute = false;
			// tempHr starts as E_FAIL, so when the helper swallows an error and never runs the
			// lambda, the method returns false with isMuted false.
			tempHr = HResultCodesEnum.E_FAIL;

			try
			{
				// The lambda writes the captured locals, and they are read only after the helper
				// has returned.
				GetAudioEndpointVolumeControl(bfData, methodGetAudioEndpointVolumeControl: audioEndpointVolume =>
				{
					tempHr = audioEndpointVolume.GetMute(out tempIsMute);
				});

				isMuted = tempIsMute;

				return tempHr == HResultCodesEnum.SUCCESS;
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);

				isMuted = false;
				return false;
			}
		}

		/// <summary>
		/// True only when the lambda ran and SetMute returned SUCCESS. IntPtr.Zero passes no event
		/// context.
		/// </summary>
		public static bool SetMute(BFData bfData, bool mute)
		{
			HResultCodesEnum tempHr;

			tempHr = HResultCodesEnum.E_FAIL;

			try
			{
				GetAudioEndpointVolumeControl(bfData, methodGetAudioEndpointVolumeControl: audioEndpointVolume =>
				{
					tempHr = audioEndpointVolume.SetMute(mute, IntPtr.Zero);
				});

				return tempHr == HResultCodesEnum.SUCCESS;
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);

				return false;
			}
		}

		public static bool GetVolume(BFData bfData, out decimal level, out bool isMuted)
		{
			HResultCodesEnum tempHr1;
			float tempLevel;
			HResultCodesEnum tempHr2;
			bool tempIsMuted;

			tempHr1 = HResultCodesEnum.E_FAIL;
			tempLevel = default;

			// tempHr2 starts as SUCCESS but tempHr1 starts as E_FAIL, so the result is still false
			// through tempHr1 if the lambda never runs.
			tempHr2 = HResultCodesEnum.SUCCESS;
			tempIsMuted = default;

			try
			{
				GetAudioEndpointVolumeControl(bfData, methodGetAudioEndpointVolumeControl: audioEndpointVolume =>
				{
					tempHr1 = audioEndpointVolume.GetMasterVolumeLevelScalar(out tempLevel);
					tempHr2 = audioEndpointVolume.GetMute(out tempIsMuted);
				});

				// The float scalar is converted to decimal and clamped into 0 to 100. For example,
				// -0.5 becomes 0, 150 becomes 100, and 0.75 passes unchanged.
				level = (decimal)tempLevel;
				if (level < decimal.Zero)
				{
					level = default;
				}

				if (level > new decimal(100))
				{
					level = new decimal(100);
				}

				// level and isMuted are set before the HRESULTs are checked, so callers get them
				// even when the result is false.
				isMuted = tempIsMuted;

				if (tempHr1 != HResultCodesEnum.SUCCESS)
				{
					return false;
				}
				else
				{
					return tempHr2 == HResultCodesEnum.SUCCESS;
				}
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);

				level = decimal.Zero;
				isMuted = false;
				return false;
			}
		}

		public static bool SetVolume(BFData bfData, decimal level)
		{
			HResultCodesEnum tempHr;

			tempHr = HResultCodesEnum.E_FAIL;
			// level is clamped into 0 to 100 before use, so 120 becomes 100 and -3 becomes 0. The
			// clamped value is then cast to float and passed as the scalar.
			if (level < decimal.Zero)
			{
				level = decimal.Zero;
			}

			if (level > new decimal(100))
			{
				level = new decimal(100);
			}

			try
			{
				GetAudioEndpointVolumeControl(bfData, methodGetAudioEndpointVolumeControl: audioEndpointVolume =>
				{
					tempHr = audioEndpointVolume.SetMasterVolumeLevelScalar((float)level, IntPtr.Zero);
				});

				return tempHr == HResultCodesEnum.SUCCESS;
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);

				return false;
			}
		}

		/// <summary>
		/// With several matching sessions, isMuted and the result both come from the last session
		/// the search visited.
		/// </summary>
		public static bool GetMuteApplicationByProcessId(BFData bfData, uint processId, out bool isMuted)
		{
			HResultCodesEnum tempHr;
			bool tempIsMute;

			try
			{
				tempHr = HResultCodesEnum.E_FAIL;
				tempIsMute = false;
				// The process id is tried first. If no session matches, the search falls back to
				// any session whose executable path ends with this process's path. If both find
				// nothing, tempHr stays E_FAIL and the result is false with isMuted false.
				if (!GetVolumeControlByProcessId(bfData, processId, methodGetVolumeControlByProcessId: simpleVolume =>
				{
					tempHr = simpleVolume.GetMute(out tempIsMute);
				}))
				{
					// The fallback path comes from the same process id, so it can also reach
					// sessions of other processes running the same executable.
					GetVolumeControlByProcessPathEndsWith(bfData, aIRq.lIRa.GetProcessMainFileName(processId), methodGetVolumeControlByProcessPathEndsWith: simpleVolume =>
					{
						tempHr = simpleVolume.GetMute(out tempIsMute);
					});
				}

				isMuted = tempIsMute;

				return tempHr == HResultCodesEnum.SUCCESS;
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);

				isMuted = false;
				return false;
			}
		}

		/// <summary>
		/// Sets mute on every session the search finds. tempHr holds the HRESULT of the last
		/// session visited, and the result reflects only that one.
		/// </summary>
		public static bool SetMuteApplicationByProcessId(BFData bfData, uint processId, bool mute)
		{
			HResultCodesEnum tempHr;

			try
			{
				tempHr = HResultCodesEnum.E_FAIL;
				// The id search returns true whenever it ran the lambda, even if SetMute then
				// failed, and the path fallback is then skipped. The fallback is tried only when
				// the id search found nothing or threw.
				if (!GetVolumeControlByProcessId(bfData, processId, methodGetVolumeControlByProcessId: simpleVolume =>
				{
					tempHr = simpleVolume.SetMute(mute, IntPtr.Zero);
				}))
				{
					GetVolumeControlByProcessPathEndsWith(bfData, aIRq.lIRa.GetProcessMainFileName(processId), methodGetVolumeControlByProcessPathEndsWith: simpleVolume =>
					{
						tempHr = simpleVolume.SetMute(mute, IntPtr.Zero);
					});
				}

				return tempHr == HResultCodesEnum.SUCCESS;
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);

				return false;
			}
		}

		public static bool GetVolumeOfApplicationByProcessId(BFData bfData, uint processId, out decimal level)
		{
			HResultCodesEnum tempHr;
			float tempLevel;

			// tempLevel starts at 0, so a search that finds no session reports level 0 together
			// with a false result.
			tempLevel = default;
			try
			{
				tempHr = HResultCodesEnum.E_FAIL;
				if (!GetVolumeControlByProcessId(bfData, processId, methodGetVolumeControlByProcessId: simpleVolume =>
				{
					tempHr = simpleVolume.GetMasterVolume(out tempLevel);
				}))
				{
					GetVolumeControlByProcessPathEndsWith(bfData, aIRq.lIRa.GetProcessMainFileName(processId), methodGetVolumeControlByProcessPathEndsWith: simpleVolume =>
					{
						tempHr = simpleVolume.GetMasterVolume(out tempLevel);
					});
				}

				// The float is converted and clamped into 0 to 100 in the same way as in
				// GetVolume.
				level = (decimal)tempLevel;
				if (level < decimal.Zero)
				{
					level = default;
				}

				if (level > new decimal(100))
				{
					level = new decimal(100);
				}

				return tempHr == HResultCodesEnum.SUCCESS;
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);

				level = default;
				return false;
			}
		}

		public static bool SetVolumeOfApplicationByProcessId(BFData bfData, uint processId, decimal level)
		{
			HResultCodesEnum tempHr;

			tempHr = HResultCodesEnum.E_FAIL;
			// The same clamp as in SetVolume applies, and the value then goes to every matching
			// session, with the last session's HRESULT deciding the result.
			if (level < decimal.Zero)
			{
				level = decimal.Zero;
			}

			if (level > new decimal(100))
			{
				level = new decimal(100);
			}

			try
			{
				if (!GetVolumeControlByProcessId(bfData, processId, methodGetVolumeControlByProcessId: simpleVolume =>
				{
					tempHr = simpleVolume.SetMasterVolume((float)level, IntPtr.Zero);
				}))
				{
					GetVolumeControlByProcessPathEndsWith(bfData, aIRq.lIRa.GetProcessMainFileName(processId), methodGetVolumeControlByProcessPathEndsWith: simpleVolume =>
					{
						tempHr = simpleVolume.SetMasterVolume((float)level, IntPtr.Zero);
					});
				}

				return tempHr == HResultCodesEnum.SUCCESS;
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);

				return false;
			}
		}

		/// <summary>
		/// Check all active microphones for processes that have an active audio session on them, and return those processIds
		/// </summary>
		public static bool IsAnyAppUsingTheMicrophone(BFData bfData, out List<uint> processIds)
		{
			HResultCodesEnum hr;

			try
			{
				processIds = new List<uint>();

				using (bfData.eIKJ.Lock("IsAnyAppUsingTheMicrophone()"))
				{
					using (var varenumerator = new pIJO.AIJB<IMMDeviceEnumerator>(true, "MMDeviceEnumerator", new CMMDeviceEnumerator() as IMMDeviceEnumerator))
					{
						using (var varendpoints = new pIJO.AIJB<IMMDeviceCollection>(true, "MMDeviceCollection"))
						{
							// Only active capture endpoints are enumerated, so disabled or
							// unplugged microphones are never examined.
							hr = varenumerator.kIJ3().EnumAudioEndpoints(IMMDeviceEDataFlow.eCapture, IMMDeviceEDeviceState.Active, out varendpoints.qIJZ);
							Melvorix.ExceptionHelper.RsC(hr, "Couldn't get the active microphone endpoints.", "");
							Melvorix.ExceptionHelper.RsC(varendpoints.kIJ3().GetCount(out var varcount), "Couldn't get the count of active microphone endpoints.", "");

							for (var deviceIndex = 0u; deviceIndex < varcount; deviceIndex++)
							{
								using (var device = new pIJO.AIJB<IMMDevice>(true, "MMDevice"))
								{
									Melvorix.ExceptionHelper.RsC(varendpoints.kIJ3().Item(deviceIndex, out device.qIJZ), "Failed to find the device index", "");

									using (var varsessionManager = new pIJO.AIJB<IAudioSessionManager2>(true, "AudioSessionManager2"))
									{
										var varaudioSessionManager2COMClassGuid = typeof(IAudioSessionManager2).GUID;
										Melvorix.ExceptionHelper.RsC(device.kIJ3().Activate(ref varaudioSessionManager2COMClassGuid, CoCreateInstanceContextFlags.ALL, IntPtr.Zero, out varsessionManager.WIJy), "Retrieve session manager failed", "");

										using (var varsessionEnumerator = new pIJO.AIJB<IAudioSessionEnumerator>(true, "AudioSessionEnumerator: Get"))
										{
											Melvorix.ExceptionHelper.RsC(varsessionManager.kIJ3().GetSessionEnumerator(out varsessionEnumerator.qIJZ), "Retrieve session enumerator failed.", "");
											Melvorix.ExceptionHelper.RsC(varsessionEnumerator.kIJ3().GetCount(out var varsessionCount), "Retrieve session enumerator count failed.", "");

											for (var sessionIndex = 0; sessionIndex < varsessionCount; sessionIndex++)
											{
												using (var varsessionControl = new pIJO.AIJB<IAudioSessionControl>(false, "AudioSessionControl"))
												{
													Melvorix.ExceptionHelper.RsC(varsessionEnumerator.kIJ3().GetSession(sessionIndex, out varsessionControl.qIJZ), "Retrieve session control failed.", "");

													var pAudioSessionControl2 = varsessionControl.qIJZ as IAudioSessionControl2;

													if (pAudioSessionControl2 == null)
													{
														// A session without IAudioSessionControl2 aborts the
														// whole scan. The catch logs it and returns false
														// with a new empty list, so ids already gathered are
														// dropped.
														throw new Exception("The audio session control doesn't support IAudioSessionControl2.");
													}

													// The system sounds session (S_OK, 0, from IsSystemSoundsSession) is not treated as an
													// application using the microphone.
													if (pAudioSessionControl2.IsSystemSoundsSession() == 0)
													{
														continue;
													}

													// Only sessions in the active state count. Inactive
													// and expired sessions are skipped.
													Melvorix.ExceptionHelper.RsC(varsessionControl.kIJ3().GetState(out var state), "Retrieve session control state failed.", "");

													if (state != AudioSessionState.AudioSessionStateActive)
													{
														continue;
													}

													hr = pAudioSessionControl2.GetProcessId(out var processId);

													// A zero process id or a failed call is logged and
													// skipped rather than thrown, so the scan goes on.
													// Ids are not de-duplicated: a process with active
													// sessions on two microphones appears twice.
													if (hr == HResultCodesEnum.SUCCESS && processId > 0u)
													{
														processIds.Add(processId);
													}
													else
													{
														dITI.wITl.VITc("Retrieve session control process id failed. " + hr.ToString(), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}

				// An empty list returns false, the same as a caught failure; the two cases differ
				// only in what was logged.
				return processIds.Count > 0;
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);

				processIds = new List<uint>();
				return false;
			}
		}

		/// <summary>
		/// Builds a fresh list of active endpoints for mode. It flags each device as default
		/// multimedia and/or default communications by comparing its id with the ids of those two
		/// defaults, sorts the list, and passes it with the lock token to the callback while still
		/// under the lock. With no active endpoint it returns true without calling the callback, so
		/// nothing is handed over. Any failure, including an unmapped mode, is logged and returns
		/// false, and the callback is not run.
		/// </summary>
		internal static bool GetDevicesDONOTUSE(BFData bfData, BFAudioDeviceModeEnum mode, string reason, RE3K methodGetDevicesCompleteHASLockAudioDataLOCK)
		{
			try
			{
				// The timer is created before the lock is requested, so the time logged below
				// includes any wait for the lock.
				var timer = new pI31.fI3k(true, "");

				using (var varlockToken = bfData.eIKJ.Lock("GetDevicesDONOTUSE(): " + reason))
				{
					var audioDevices = new List<Icb>();

					using (var deviceEnumerator = new pIJO.AIJB<IMMDeviceEnumerator>(true, "MMDeviceEnumerator", new CMMDeviceEnumerator() as IMMDeviceEnumerator))
					{
						using (var endpoints = new pIJO.AIJB<IMMDeviceCollection>(true, "MMDeviceCollection"))
						{
							Melvorix.ExceptionHelper.RsC(deviceEnumerator.kIJ3().EnumAudioEndpoints(ConvertBFAudioDeviceModeEnumToIMMDeviceEDataFlow(mode), IMMDeviceEDeviceState.Active, out endpoints.qIJZ), "Failed to enumerate the audio endpoints.", "");
							Melvorix.ExceptionHelper.RsC(endpoints.kIJ3().GetCount(out var count), "Failed to get count of endpoint devices.", "");

							if (count == 0u)
							{
								return true;
							}

							using (var defaultMultimediaDevice = new pIJO.AIJB<IMMDevice>(true, "DefaultMultimediaDevice"))
							{
								// Both default endpoints are fetched once, before the loop, and
								// their ids are read again for each device in the comparison
								// below.
								Melvorix.ExceptionHelper.RsC(deviceEnumerator.kIJ3().GetDefaultAudioEndpoint(ConvertBFAudioDeviceModeEnumToIMMDeviceEDataFlow(mode), IMMDeviceERole.eMultimedia, out defaultMultimediaDevice.qIJZ), "Failed to get the default multimedia audio endpoint.", "");

								using (var defaultMultimediaDeviceHelper = new IMMDeviceHelper(defaultMultimediaDevice.kIJ3(), "DefaultMultimediaDevice"))
								{
									using (var defaultCommunicationsDevice = new pIJO.AIJB<IMMDevice>(true, "DefaultCommunicationsDevice"))
									{
										Melvorix.ExceptionHelper.RsC(deviceEnumerator.kIJ3().GetDefaultAudioEndpoint(ConvertBFAudioDeviceModeEnumToIMMDeviceEDataFlow(mode), IMMDeviceERole.eCommunications, out defaultCommunicationsDevice.qIJZ), "Failed to get the default communications audio endpoint.", "");

										using (var defaultCommunicationsDeviceHelper = new IMMDeviceHelper(defaultCommunicationsDevice.kIJ3(), "DefaultCommunicationsDevice"))
										{
											for (var deviceIndex = 0u; deviceIndex < count; deviceIndex++)
											{
												using (var device = new pIJO.AIJB<IMMDevice>(true, "MMDevice"))
												{
													Melvorix.ExceptionHelper.RsC(endpoints.kIJ3().Item(deviceIndex, out device.qIJZ), "Failed to retrieve IMMDevice from IMMDeviceCollection", "");

													using (var deviceHelper = new IMMDeviceHelper(device.kIJ3(), "MMDevice"))
													{
														var deviceId = deviceHelper.GetID();

														// A failed GetState is only logged. The device is
														// still added with whatever value GetState wrote to
														// deviceState.
														if (device.kIJ3().GetState(out var deviceState) != HResultCodesEnum.SUCCESS)
														{
															dITI.wITl.VITc(string.Concat("Failed to get the state of audio device: ", deviceId), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
														}

														// The arguments are the id, name and icon path, then
														// the two default flags (each an ordinal,
														// case-insensitive id match), then the state. A
														// device that is the default for both roles gets
														// both flags set.
														audioDevices.Add(new Icb(deviceId, deviceHelper.GetName(), deviceHelper.GetIconPath(), qMW.QM4.EqualsOrdinalIgnoreCase(deviceId, defaultMultimediaDeviceHelper.GetID()), qMW.QM4.EqualsOrdinalIgnoreCase(deviceId, defaultCommunicationsDeviceHelper.GetID()), deviceState));
													}
												}
											}
										}
									}
								}
							}
						}
					}

					dITI.wITl.VITc($"GetDevicesDONOTUSE(): {reason}, took: {timer.WIid()}, devices: {o5T.t5X.e52(audioDevices.Count, null)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

					// The list is sorted with Icb's own ordering before the callback sees it.
					audioDevices.Sort();

					// The callback gets the token of the lock taken above and runs before the
					// using block releases that lock.
					methodGetDevicesCompleteHASLockAudioDataLOCK(varlockToken, audioDevices);
				}

				return true;
			}
			catch (Exception varlocalException)
			{
				dITI.wITl.VITc("", varlocalException);

				return false;
			}
		}
	}
}
