// The input a transform is set up with (SeededInput wraps one together with its seed bytes).
internal interface IDataSource
{
}
