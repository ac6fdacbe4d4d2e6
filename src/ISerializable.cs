/// <summary>
/// Saving to a value of T and loading back from one.
/// </summary>
public interface ISerializable<T>
{
	T Serialize();
	void Deserialize(T _data);
}
