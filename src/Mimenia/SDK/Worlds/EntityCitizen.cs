namespace Mimenia.SDK.Worlds
{
}
