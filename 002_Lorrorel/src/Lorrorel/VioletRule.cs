namespace Lorrorel
{
}
