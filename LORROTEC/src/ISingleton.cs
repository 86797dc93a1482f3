/// <summary>
/// A singleton that sets itself up once it is made.
/// </summary>
public interface ISingleton
{
    void OnInstanceCreated();
}
