using System;
using AppKit;
using Foundation;
using ObjCRuntime;
using CoreFoundation;
#if NET
using NativeHandle = System.IntPtr;
#else
using NativeHandle = System.IntPtr;
#endif

namespace Daldevel.FreeRDP.Wrapper {
	// @interface FreeRDPClientProtocol : NSObject
	[BaseType (typeof(NSObject), Name="FreeRDPClientProtocol")]
	partial interface FreeRDPClientProtocol {
		// @property (nonatomic) NSEventModifierFlags alternateKeyMask;
		[Export ("alternateKeyMask", ArgumentSemantic.Assign)]
		NSEventModifierMask AlternateKeyMask { get; set; }

		// @property (nonatomic) NSEventModifierFlags commandKeyMask;
		[Export ("commandKeyMask", ArgumentSemantic.Assign)]
		NSEventModifierMask CommandKeyMask { get; set; }

		// @property (nonatomic) Context_ptr context;
		[Export ("context", ArgumentSemantic.Assign)]
		IntPtr Context { get; set; }

		// @property (nonatomic) NSEventModifierFlags controlKeyMask;
		[Export ("controlKeyMask", ArgumentSemantic.Assign)]
		NSEventModifierMask ControlKeyMask { get; set; }

		// @property (nonatomic) BOOL invertHungarianCharacter;
		[Export ("invertHungarianCharacter")]
		bool InvertHungarianCharacter { get; set; }

		// @property (readonly, nonatomic) BOOL isConnected;
		[Export ("isConnected")]
		bool IsConnected { get; }

		// @property (copy, nonatomic) NSArray<NSDictionary *> * mappedShortcuts;
		[Export ("mappedShortcuts", ArgumentSemantic.Copy)]
		NSDictionary[] MappedShortcuts { get; set; }

		// @property (readonly, nonatomic) NSView * _Nullable rdpView;
		[NullAllowed, Export ("rdpView")]
		NSView RDPView { get; }

		// @property (nonatomic) NSEventModifierFlags shiftKeyMask;
		[Export ("shiftKeyMask", ArgumentSemantic.Assign)]
		NSEventModifierMask ShiftKeyMask { get; set; }

		// @property (copy, nonatomic) id<FreeRDPClientDelegate> delegate;
		[Export ("delegate", ArgumentSemantic.Copy)]
		NSObject WeakDelegate { get; set; }

		// -(void)addServerDrive:(FreeRDPOnDemandPlugin * _Nonnull)drive;
		[Export ("addServerDrive:")]
		void AddServerDrive (NSObject drive);

		// -(BOOL)configure;
		[Export ("configure")]
		bool Configure ();

		// -(BOOL)getBooleanSettingForIdentifier:(SettingIdentifier)identifier;
		[Export ("getBooleanSettingForIdentifier:")]
		bool GetBooleanSetting (int identifier);

		// -(NSString * _Nonnull)getErrorInfoString:(int)code;
		[Export ("getErrorInfoString:")]
		string GetErrorInfo (int code);

		// -(UInt32)getInt32SettingForIdentifier:(SettingIdentifier)identifier;
		[Export ("getInt32SettingForIdentifier:")]
		uint GetInt32Setting (int identifier);

		// -(UInt64)getInt64SettingForIdentifier:(SettingIdentifier)identifier;
		[Export ("getInt64SettingForIdentifier:")]
		ulong GetInt64Setting (int identifier);

		// -(int)getIntegerSettingForIdentifier:(SettingIdentifier)identifier;
		[Export ("getIntegerSettingForIdentifier:")]
		int GetIntegerSetting (int identifier);

		// -(NSString * _Nonnull)getStringSettingForIdentifier:(SettingIdentifier)identifier;
		[Export ("getStringSettingForIdentifier:")]
		string GetStringSetting (int identifier);

		// -(void)initLoggingWithFilter:(NSString * _Nonnull)filter filePath:(NSString * _Nonnull)filePath fileName:(NSString * _Nonnull)fileName;
		[Export ("initLoggingWithFilter:filePath:fileName:")]
		void InitLogging (string filter, string filePath, string fileName);

		// -(void)restart;
		[Export ("restart")]
		void Restart ();

		// -(void)sendAppSwitch;
		[Export ("sendAppSwitch")]
		void SendAppSwitch ();

		// -(void)sendCtrlAltDelete;
		[Export ("sendCtrlAltDelete")]
		void SendCtrlAltDelete ();

		// -(void)sendKey:(unsigned short)key;
		[Export ("sendKey:")]
		void SendKey (ushort key);

		// -(void)sendKey:(unsigned short)key withModifier:(unsigned short)modifier;
		[Export ("sendKey:withModifier:")]
		void SendKey (ushort key, ushort modifier);

		// -(void)sendKeystrokes:(NSString * _Nonnull)keys;
		[Export ("sendKeystrokes:")]
		void SendKeystrokes (string keys);

		// -(void)sendStart;
		[Export ("sendStart")]
		void SendStart ();

		// -(int)setBooleanSettingForIdentifier:(SettingIdentifier)identifier withValue:(BOOL)value;
		[Export ("setBooleanSettingForIdentifier:withValue:")]
		int SetBooleanSetting (int identifier, bool value);

		// -(int)setInt32SettingForIdentifier:(SettingIdentifier)identifier withValue:(UInt32)value;
		[Export ("setInt32SettingForIdentifier:withValue:")]
		int SetInt32Setting (int identifier, uint value);

		// -(int)setInt64SettingForIdentifier:(SettingIdentifier)identifier withValue:(UInt64)value;
		[Export ("setInt64SettingForIdentifier:withValue:")]
		int SetInt64Setting (int identifier, ulong value);

		// -(int)setIntegerSettingForIdentifier:(SettingIdentifier)identifier withValue:(int)value;
		[Export ("setIntegerSettingForIdentifier:withValue:")]
		int SetIntegerSetting (int identifier, int value);

		// -(void)setIsReadOnly:(BOOL)isReadOnly;
		[Export ("setIsReadOnly:")]
		void SetIsReadOnly (bool isReadOnly);

		// -(void)setLoadBalanceInfo:(NSString * _Nonnull)info;
		[Export ("setLoadBalanceInfo:")]
		void SetLoadBalanceInfo (string info);

		// -(int)setStringSettingForIdentifier:(SettingIdentifier)identifier withValue:(NSString * _Nonnull)value;
		[Export ("setStringSettingForIdentifier:withValue:")]
		int SetStringSetting (int identifier, string value);

		// -(void)start;
		[Export ("start")]
		void Start ();

		// -(void)stop;
		[Export ("stop")]
		void Stop ();
	}
}
