/* Stand-in for Windows' Gdi32.dll under Mono: CreateRoundRectRgn, which AddSyncForm's constructor calls.
   Mono's Region.FromHrgn takes a libgdiplus region, so this returns one covering the rectangle (the
   corners stay square). Built by MeltaTor.csproj with gcc; MeltaTor.dll.config maps Gdi32.dll to it. */
typedef struct { float X, Y, Width, Height; } GpRectF;

extern int GdipCreateRegionRect(const GpRectF *rect, void **region);

void *CreateRoundRectRgn(int left, int top, int right, int bottom, int widthEllipse, int heightEllipse)
{
    GpRectF rect = { (float)left, (float)top, (float)(right - left), (float)(bottom - top) };
    void *region = 0;
    GdipCreateRegionRect(&rect, &region);
    return region;
}
