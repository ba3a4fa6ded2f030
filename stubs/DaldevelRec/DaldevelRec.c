/*
 * Stand-in for the native video encoder DaldevelRec (the three exports the recording processor
 * calls). It encodes no video: it writes a plain frame log to the output file instead, a header
 * with the size and frame rate, then one line per frame (time, rectangle, byte sum of its 32-bit
 * pixels).
 * Built by DaldevelRec.csproj into libDaldevelRec.so; 012_Daldevel gets it in libs/Linux/x64/.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

typedef struct
{
    FILE *file;
    uint32_t frames;
} Context;

void *DaldevelRec_Initialize(const char *outputFilename, int recorderType, uint16_t width, uint16_t height, uint32_t frameRate)
{
    Context *context = calloc(1, sizeof(Context));

    context->file = fopen(outputFilename, "w");
    if (context->file == NULL)
    {
        free(context);
        return NULL;
    }

    fprintf(context->file, "DaldevelRec stand-in frame log\ntype %d size %ux%u fps %u\n", recorderType, width, height, frameRate);
    fflush(context->file);
    return context;
}

int DaldevelRec_Encode(void *handle, const uint8_t *srcData, uint16_t x, uint16_t y, uint16_t w, uint16_t h, uint32_t frameTime)
{
    Context *context = handle;
    uint32_t sum = 0;
    size_t size = (size_t)w * h * 4;

    if (context == NULL)
    {
        return -1;
    }

    /* No data: flush, nothing is buffered here. */
    if (srcData == NULL)
    {
        fflush(context->file);
        return 0;
    }

    for (size_t i = 0; i < size; i++)
    {
        sum += srcData[i];
    }

    fprintf(context->file, "frame %u at %u rect %u,%u %ux%u sum %u\n", context->frames, frameTime, x, y, w, h, sum);
    fflush(context->file);
    context->frames++;
    return 0;
}

void DaldevelRec_Uninitialize(void *handle)
{
    Context *context = handle;

    if (context == NULL)
    {
        return;
    }

    fclose(context->file);
    free(context);
}
