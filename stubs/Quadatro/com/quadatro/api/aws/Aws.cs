// Stand-in for the SDK's AWS helpers com.quadatro.api.aws: the Kinesis record data class and the hex encoder.
using System;
using System.Text;
using Java.Interop;

namespace com.quadatro.api.aws
{
	[JniTypeSignature ("com/quadatro/api/aws/AwsRecordModel")]
	public sealed class AwsRecordModel
	{
		object data;
		string partitionKey;

		public AwsRecordModel (object data, string partitionKey)
		{
			this.data = data;
			this.partitionKey = partitionKey;
		}

		public object GetData () => data;

		public void SetData (object value) => data = value;

		public string GetPartitionKey () => partitionKey;

		public void SetPartitionKey (string value) => partitionKey = value;

		public object Component1 () => data;

		public string Component2 () => partitionKey;

		/// <summary>
		/// Both arguments are required here, while Kotlin's generated copy gives each parameter the
		/// current value as its default.
		/// </summary>
		public AwsRecordModel Copy (object data, string partitionKey) => new AwsRecordModel (data, partitionKey);

		public override string ToString ()
		{
			return "AwsRecordModel(data=" + JavaVM.ToJavaString (data) + ", partitionKey=" + JavaVM.ToJavaString (partitionKey) + ")";
		}
	}

	[JniTypeSignature ("com/quadatro/api/aws/HashingKt")]
	public static class HashingKt
	{
		public const string MAC_ALGORITHM = "HmacSHA256";

		/// <summary>
		/// Two lower-case hex digits per byte.
		/// </summary>
		public static string ToHexString (byte [] bytes)
		{
			if (bytes == null)
				return null;
			var hex = new StringBuilder (bytes.Length * 2);
			foreach (var b in bytes)
				hex.Append (b.ToString ("x2"));
			return hex.ToString ();
		}
	}
}
