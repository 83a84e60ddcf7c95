// A value kept as raw bytes on the heap (HeapValueInt/Float/Byte/Int64 in SafeType.cs).
interface HeapValue<T>
{
	T Value { get; set; }

	byte[] Bytes { get; set; }
}
