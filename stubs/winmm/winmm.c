/* Stand-in for PlaySound of winmm.dll (the Windows sound API), which ElreRia's CheckInScreen and
   InventoryScreen call to play .wav files. There is no winmm and no sound device here: ElreRia.csproj
   builds this file as libwinmm.so beside ElreRia.exe, where Mono finds it for "winmm.dll". It plays
   nothing: asked to play a sound it answers FALSE (not played), asked to stop (no sound named) TRUE. */
int PlaySound(const char *pszSound, void *hmod, unsigned int fdwSound)
{
    return pszSound == 0;
}
