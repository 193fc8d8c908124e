/* Stand-in for the vendor's native firmware-file parser bootloaderhexfiledll.dll (not to be had):
   hexImageCreate reads an Intel HEX file into the flash image RadarBootloader passes in, 1024
   pages of 512 bytes, erased to 0xff first, and each data byte put at its address. It reads data
   (00), end of file (01) and extended segment (02) and linear (04) address records, and skips
   start address records (03, 05). An Intel HEX file names no hardware type, so *hwtype is set to
   1, the value RadarBootloader gives a hex file. Returns the count of data bytes read, or -1 when
   the file can't be opened, a record is malformed or its checksum is wrong, or data falls
   outside the image. Built by stubs/native.targets into libbootloaderhexfile.so and mapped from
   "bootloaderhexfiledll.dll" with Mono's dllmap. */
#include <stdio.h>
#include <string.h>

#define PAGES 1024
#define PAGESIZE 512

static int hexbyte(const char *s)
{
    unsigned int v;
    return sscanf(s, "%2x", &v) == 1 ? (int)v : -1;
}

int hexImageCreate(unsigned char *pimg, int *hwtype, const char *fname)
{
    char line[600];
    unsigned char rec[sizeof line / 2];
    unsigned long base = 0;
    int total = 0;
    FILE *f = fopen(fname, "r");
    if (f == NULL)
        return -1;
    memset(pimg, 0xff, PAGES * PAGESIZE);
    while (fgets(line, sizeof line, f) != NULL)
    {
        size_t len = strcspn(line, "\r\n");
        int i, n, sum = 0;
        if (len == 0)
            continue;
        if (line[0] != ':' || len < 11 || (len - 1) % 2 != 0)
            break;
        n = (int)(len - 1) / 2;
        for (i = 0; i < n; i++)
        {
            int b = hexbyte(line + 1 + 2 * i);
            if (b < 0)
                break;
            rec[i] = (unsigned char)b;
            sum += b;
        }
        if (i < n || n != rec[0] + 5 || (sum & 0xff) != 0)
            break;
        switch (rec[3])
        {
        case 0:
        {
            unsigned long addr = base + ((unsigned long)rec[1] << 8 | rec[2]);
            if (addr + rec[0] > PAGES * PAGESIZE)
            {
                fclose(f);
                return -1;
            }
            memcpy(pimg + addr, rec + 4, rec[0]);
            total += rec[0];
            break;
        }
        case 1:
            fclose(f);
            *hwtype = 1;
            return total;
        case 2:
            base = ((unsigned long)rec[4] << 8 | rec[5]) << 4;
            break;
        case 4:
            base = ((unsigned long)rec[4] << 8 | rec[5]) << 16;
            break;
        }
    }
    fclose(f);
    return -1;
}
