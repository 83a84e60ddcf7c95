// How SafeValue masks a value's bytes and checks them (the *EncryptionAlgorithm classes in SafeType.cs).
interface EncryptionAlgorithm<T>
{
	byte[] Encryption(byte[] encryptedVal, byte[] key);

	byte[] Decryption(byte[] encryptedVal, byte[] key);

	byte NumberOfSetBits(byte[] value);
}
