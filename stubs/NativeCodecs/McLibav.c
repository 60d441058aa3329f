/* Stands in for McLibav, the product's native wrapper over FFmpeg's decoders (FFmpegNative's entry
 * points): the same calls made over Debian's libavcodec and libswscale. A decoder decodes the packets
 * set as its input buffer and converts the last picture into the output format and size that were set. */
#include <stdlib.h>
#include <string.h>
#include <libavcodec/avcodec.h>
#include <libavutil/imgutils.h>
#include <libswscale/swscale.h>

typedef struct {
    AVCodecContext *ctx;
    AVFrame *frame;
    AVPacket *packet;
    int has_picture;
    int out_format, out_width, out_height, sws_flags;
    struct SwsContext *sws;
} McDecoder;

int CreateEX(McDecoder **decoder, int codec_id)
{
    const AVCodec *codec = avcodec_find_decoder((enum AVCodecID)codec_id);
    if (!codec) return -1;
    av_log_set_level(AV_LOG_QUIET);
    McDecoder *d = calloc(1, sizeof(McDecoder));
    d->ctx = avcodec_alloc_context3(codec);
    d->frame = av_frame_alloc();
    d->packet = av_packet_alloc();
    d->out_format = AV_PIX_FMT_BGR24;
    d->sws_flags = SWS_BILINEAR;
    *decoder = d;
    return 0;
}

int SetOutFrameFormat(McDecoder **decoder, int flags, int pixel_format, int width, int height)
{
    McDecoder *d = *decoder;
    if (!d) return -1;
    d->sws_flags = flags ? flags : SWS_BILINEAR;
    d->out_format = pixel_format;
    d->out_width = width;
    d->out_height = height;
    return 0;
}

int SetExtradataBuffer(McDecoder **decoder, const uint8_t *buffer, unsigned size)
{
    McDecoder *d = *decoder;
    if (!d) return -1;
    av_freep(&d->ctx->extradata);
    d->ctx->extradata = av_mallocz(size + AV_INPUT_BUFFER_PADDING_SIZE);
    memcpy(d->ctx->extradata, buffer, size);
    d->ctx->extradata_size = size;
    return 0;
}

int Init(McDecoder **decoder)
{
    McDecoder *d = *decoder;
    if (!d) return -1;
    return avcodec_open2(d->ctx, NULL, NULL) < 0 ? -1 : 0;
}

int SetInputBuffer(McDecoder **decoder, const uint8_t *buffer, unsigned size)
{
    McDecoder *d = *decoder;
    if (!d) return -1;
    av_packet_unref(d->packet);
    if (av_new_packet(d->packet, size) < 0) return -1;
    memcpy(d->packet->data, buffer, size);
    return 0;
}

/* 1: a picture is ready; 0: the decoder needs more input; below 0: the data can't be decoded. */
int Decode(McDecoder **decoder)
{
    McDecoder *d = *decoder;
    if (!d || !avcodec_is_open(d->ctx)) return -1;
    int ret = avcodec_send_packet(d->ctx, d->packet);
    av_packet_unref(d->packet);
    if (ret < 0 && ret != AVERROR(EAGAIN)) return -1;
    ret = avcodec_receive_frame(d->ctx, d->frame);
    if (ret == AVERROR(EAGAIN)) return 0;
    if (ret < 0) return -1;
    d->has_picture = 1;
    return 1;
}

int GetPicInfo(McDecoder *decoder) { return decoder && decoder->has_picture; }

int GetOriginalWidth(McDecoder **decoder) { return (*decoder)->has_picture ? (*decoder)->frame->width : (*decoder)->ctx->width; }

int GetOriginalHeight(McDecoder **decoder) { return (*decoder)->has_picture ? (*decoder)->frame->height : (*decoder)->ctx->height; }

int GetWidth(McDecoder **decoder) { return (*decoder)->out_width > 0 ? (*decoder)->out_width : GetOriginalWidth(decoder); }

int GetHeight(McDecoder **decoder) { return (*decoder)->out_height > 0 ? (*decoder)->out_height : GetOriginalHeight(decoder); }

int GetOutPixelFormat(McDecoder **decoder) { return (*decoder)->out_format; }

int CalculateBufferSize(int pixel_format, int width, int height)
{
    return av_image_get_buffer_size((enum AVPixelFormat)pixel_format, width, height, 1);
}

int CalculatePlaneOffsetsAndStrides(uint8_t *buffer, int pixel_format, int width, int height, uint8_t **planes, int *strides)
{
    return av_image_fill_arrays(planes, strides, buffer, (enum AVPixelFormat)pixel_format, width, height, 1) < 0 ? -1 : 0;
}

int GetOutBufferSize(McDecoder **decoder)
{
    return CalculateBufferSize((*decoder)->out_format, GetWidth(decoder), GetHeight(decoder));
}

int FillOutBuffer(McDecoder **decoder, uint8_t *buffer, unsigned size)
{
    McDecoder *d = *decoder;
    if (!d || !d->has_picture || (int)size < GetOutBufferSize(decoder)) return -1;
    int width = GetWidth(decoder), height = GetHeight(decoder);
    d->sws = sws_getCachedContext(d->sws, d->frame->width, d->frame->height, d->frame->format,
                                  width, height, d->out_format, d->sws_flags, NULL, NULL, NULL);
    if (!d->sws) return -1;
    uint8_t *planes[4];
    int strides[4];
    CalculatePlaneOffsetsAndStrides(buffer, d->out_format, width, height, planes, strides);
    sws_scale(d->sws, (const uint8_t * const *)d->frame->data, d->frame->linesize, 0, d->frame->height, planes, strides);
    return 0;
}

int GetDecoderBackBufferUnsafe(McDecoder **decoder, uint8_t **planes, int *strides, int *pixel_format, int *width, int *height)
{
    McDecoder *d = *decoder;
    if (!d || !d->has_picture) return -1;
    for (int i = 0; i < 4; i++) { planes[i] = d->frame->data[i]; strides[i] = d->frame->linesize[i]; }
    *pixel_format = d->frame->format;
    *width = d->frame->width;
    *height = d->frame->height;
    return 0;
}

int FreeDecoder(McDecoder **decoder)
{
    McDecoder *d = *decoder;
    if (!d) return 0;
    avcodec_free_context(&d->ctx);
    av_frame_free(&d->frame);
    av_packet_free(&d->packet);
    sws_freeContext(d->sws);
    free(d);
    *decoder = NULL;
    return 0;
}
