namespace WAngler
{
}
