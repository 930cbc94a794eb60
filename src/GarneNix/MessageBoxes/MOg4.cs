namespace GarneNix.MessageBoxes
{
}
