/*
 * Holds fixed string keys as compile-time constants so that code building or reading content
 * requests spells each key the same way; because they are const, their values are copied into
 * every assembly that uses them.
 */
namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils;

/// <summary>
/// Names used as content request header keys.
/// </summary>
public class ContentConstants
{
	public const string PLATFORM_HEADER = "platform";

	public const string COUNTRY_HEADER = "country";

	public const string DEVICE_TYPE_HEADER = "deviceType";

	public const string APP_LAUNCH_COUNT_HEADER = "appLaunchCount";

	public const string CONNECTED_DEVICES_HEADER = "connectedDevices";

	public const string LANGUAGE_HEADER = "language";

	public const string CURRENT_TIMESTAMP_HEADER = "currentTimestamp";

	/// <summary>
	/// Unlike its neighbours, this constant is named as a module rather than a header.
	/// </summary>
	public const string HERO_HARDWARE_MODULE_NAME = "hardware";

	public const string TEMPLATE_HEADER = "template";

	public const string APP_VERSION_HEADER = "appVersion";

	public const string FEATURE_BYTE_HEADER = "featureByte";
}
