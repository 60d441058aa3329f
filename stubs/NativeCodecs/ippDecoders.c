/* Stands in for the Intel IPP decoders the program calls (NativeH264Methods, NativeMpeg4Methods and
 * IppJpegNative): the same entry points, decoding with Debian's libavcodec. H.264 and MPEG-4 pictures
 * come out as YUY2 (and, for MPEG-4, as 4:2:0 planes at the size aligned to 8); JPEG pictures as BGR
 * (or gray) pixels and as planes at the JPEG's own sampling. The deinterlacing method and the
 * coefficient buffers are taken and left unused: the streams are decoded as they are. */
#include <stdlib.h>
#include <string.h>
#include <libavcodec/avcodec.h>
#include <libavutil/imgutils.h>
#include <libswscale/swscale.h>

typedef struct { AVCodecContext *ctx; AVFrame *frame; AVPacket *packet; } Video;
typedef struct { int width, height; } Info;
typedef struct { uint8_t *data; unsigned size; } Output;

static Video *video_open(enum AVCodecID id)
{
    const AVCodec *codec = avcodec_find_decoder(id);
    if (!codec) return NULL;
    av_log_set_level(AV_LOG_QUIET);
    Video *v = calloc(1, sizeof(Video));
    v->ctx = avcodec_alloc_context3(codec);
    v->frame = av_frame_alloc();
    v->packet = av_packet_alloc();
    v->ctx->err_recognition = AV_EF_EXPLODE; /* damaged data fails, as it does in the IPP decoders */
    if (avcodec_open2(v->ctx, codec, NULL) < 0) {
        avcodec_free_context(&v->ctx); av_frame_free(&v->frame); av_packet_free(&v->packet); free(v);
        return NULL;
    }
    return v;
}

static void video_close(Video *v)
{
    if (!v) return;
    avcodec_free_context(&v->ctx); av_frame_free(&v->frame); av_packet_free(&v->packet); free(v);
}

/* 1: a picture; 0: the packet is taken, no picture yet; -1: the data can't be decoded. */
static int video_decode(Video *v, const uint8_t *data, unsigned size)
{
    if (av_new_packet(v->packet, size) < 0) return -1;
    memcpy(v->packet->data, data, size);
    int ret = avcodec_send_packet(v->ctx, v->packet);
    av_packet_unref(v->packet);
    if (ret < 0 && ret != AVERROR(EAGAIN)) return -1;
    ret = avcodec_receive_frame(v->ctx, v->frame);
    if (ret == AVERROR(EAGAIN)) return 0;
    return ret < 0 ? -1 : 1;
}

static int to_yuy2(AVFrame *frame, Output *output)
{
    unsigned size = (unsigned)frame->width * frame->height * 2;
    if (output->size != size) { free(output->data); output->data = malloc(size); output->size = size; }
    struct SwsContext *sws = sws_getContext(frame->width, frame->height, frame->format, frame->width, frame->height,
                                            AV_PIX_FMT_YUYV422, SWS_POINT, NULL, NULL, NULL);
    if (!sws) return -1;
    uint8_t *planes[4] = { output->data };
    int strides[4] = { frame->width * 2 };
    sws_scale(sws, (const uint8_t * const *)frame->data, frame->linesize, 0, frame->height, planes, strides);
    sws_freeContext(sws);
    return 0;
}

/* Copies a plane into one of width x height, repeating the last column and row into the padding. */
static void copy_plane(const uint8_t *src, int src_stride, int src_w, int src_h, uint8_t *dst, int w, int h)
{
    for (int y = 0; y < h; y++) {
        const uint8_t *row = src + (y < src_h ? y : src_h - 1) * src_stride;
        int n = src_w < w ? src_w : w;
        memcpy(dst + y * w, row, n);
        for (int x = n; x < w; x++) dst[y * w + x] = row[n - 1];
    }
}

static int align8(int v) { return (v + 7) & ~7; }

/* ---- H.264 ---- */

static int h264_start(const uint8_t *data, unsigned size, Video **spec, Info **info, Output **output)
{
    Video *v = video_open(AV_CODEC_ID_H264);
    if (!v) return -1;
    if (video_decode(v, data, size) < 0 || v->ctx->width <= 0) { video_close(v); return -1; }
    *spec = v;
    *info = calloc(1, sizeof(Info));
    (*info)->width = v->ctx->width;
    (*info)->height = v->ctx->height;
    *output = calloc(1, sizeof(Output));
    return 0;
}

int ippH264DecoderInitialize(const uint8_t *data, unsigned size, Video **spec, Info **info, AVFrame **frame, Output **output, int deinterlacing)
{
    if (h264_start(data, size, spec, info, output) != 0) return -1;
    *frame = (*spec)->frame;
    return 0;
}

int ippH264GetWidth(Info **info) { return (*info)->width; }
int ippH264GetHeight(Info **info) { return (*info)->height; }

int ippH264Decode(const uint8_t *input, unsigned size, Video **spec, Info **info, AVFrame **frame, Output **output, uint8_t **data, unsigned *length)
{
    int ret = video_decode(*spec, input, size);
    *data = NULL;
    *length = 0;
    if (ret < 0) return -1;
    if (ret == 1) {
        if (to_yuy2((*spec)->frame, *output) != 0) return -1;
        *data = (*output)->data;
        *length = (*output)->size;
    }
    return 0;
}

int ippH264Release(Video **spec, Info **info, AVFrame **frame, Output **output)
{
    video_close(*spec);
    free(*info);
    if (*output) free((*output)->data);
    free(*output);
    *spec = NULL; *info = NULL; *frame = NULL; *output = NULL;
    return 0;
}

/* ---- MPEG-4 part 2 ---- */

int ippMpeg4DecoderInitialize(const uint8_t *data, unsigned size, Video **spec, Info **info, Video **state, Video **buffer, AVFrame **frame, Output **output)
{
    Video *v = video_open(AV_CODEC_ID_MPEG4);
    if (!v) return -1;
    if (video_decode(v, data, size) < 0 || v->ctx->width <= 0) { video_close(v); return -1; }
    *spec = *state = *buffer = v;
    *frame = v->frame;
    *info = calloc(1, sizeof(Info));
    (*info)->width = v->ctx->width;
    (*info)->height = v->ctx->height;
    *output = calloc(1, sizeof(Output));
    return 0;
}

int ippMpeg4GetWidth(Info **info) { return (*info)->width; }
int ippMpeg4GetHeight(Info **info) { return (*info)->height; }

int ippMpeg4ResetBuffer(Video **buffer)
{
    if (*buffer) avcodec_flush_buffers((*buffer)->ctx);
    return 0;
}

/* Mode 1 gives the YUY2 picture and the 4:2:0 planes; mode 2 the planes only. Until the decoder has
 * a picture the planes repeat the previous ones. */
int ippMpeg4Decode(const uint8_t *input, unsigned size, Video **spec, Info **info, Video **state, AVFrame **frame, Output **output,
                   uint8_t **data, unsigned *length, int mode, int16_t *coefficients, uint8_t *planes, uint8_t *previous, uint8_t *scratch)
{
    int ret = video_decode(*spec, input, size);
    int w = align8((*info)->width), h = align8((*info)->height);
    *data = NULL;
    *length = 0;
    if (ret < 0) return -1;
    if (ret == 0) {
        memcpy(planes, previous, (size_t)w * h * 3 / 2);
        return 0;
    }
    AVFrame *f = (*spec)->frame;
    if (f->format != AV_PIX_FMT_YUV420P) return -1;
    copy_plane(f->data[0], f->linesize[0], f->width, f->height, planes, w, h);
    copy_plane(f->data[1], f->linesize[1], (f->width + 1) / 2, (f->height + 1) / 2, planes + w * h, w / 2, h / 2);
    copy_plane(f->data[2], f->linesize[2], (f->width + 1) / 2, (f->height + 1) / 2, planes + w * h + w * h / 4, w / 2, h / 2);
    if (mode == 1) {
        if (to_yuy2(f, *output) != 0) return -1;
        *data = (*output)->data;
        *length = (*output)->size;
    }
    return 0;
}

int ippMpeg4Release(Video **spec, Info **info, Video **state, Video **buffer, AVFrame **frame, Output **output)
{
    video_close(*spec);
    free(*info);
    if (*output) free((*output)->data);
    free(*output);
    *spec = NULL; *info = NULL; *state = NULL; *buffer = NULL; *frame = NULL; *output = NULL;
    return 0;
}

/* ---- JPEG ---- */

enum { JS_444 = 0, JS_422 = 1, JS_244 = 2, JS_411 = 3, JS_OTHER = 4 };
enum { JC_UNKNOWN = 0, JC_GRAY = 1, JC_YCBCR = 4 };
enum { JPEG_BASELINE = 0, JPEG_EXTENDED = 1, JPEG_PROGRESSIVE = 2, JPEG_LOSSLESS = 3 };

/* Reads the frame header (SOF0..SOF3): size, components and their sampling. */
int ippJpegGetInfo(const uint8_t *src, int length, int *width, int *height, int *channels, int *color, int *sampling, int *mode, int *precision)
{
    int i = 2;
    if (length < 4 || src[0] != 0xFF || src[1] != 0xD8) return -1;
    while (i + 4 <= length) {
        if (src[i] != 0xFF) return -1;
        int marker = src[i + 1];
        int size = (src[i + 2] << 8) | src[i + 3];
        if (marker >= 0xC0 && marker <= 0xC3) {
            if (i + 2 + size > length || size < 8) return -1;
            const uint8_t *sof = src + i + 4;
            *precision = sof[0];
            *height = (sof[1] << 8) | sof[2];
            *width = (sof[3] << 8) | sof[4];
            *channels = sof[5];
            *mode = marker - 0xC0;
            *color = *channels == 1 ? JC_GRAY : *channels == 3 ? JC_YCBCR : JC_UNKNOWN;
            *sampling = JS_OTHER;
            if (*channels == 1) *sampling = JS_444;
            else if (*channels == 3 && size >= 8 + 9 && sof[6 + 4] == sof[6 + 7]) {
                /* The luma's sampling factors against the chroma's. */
                int h0 = sof[6 + 1] >> 4, v0 = sof[6 + 1] & 15, h1 = sof[6 + 4] >> 4, v1 = sof[6 + 4] & 15;
                int h = h1 && h0 % h1 == 0 ? h0 / h1 : 0, v = v1 && v0 % v1 == 0 ? v0 / v1 : 0;
                *sampling = h == 1 && v == 1 ? JS_444 : h == 2 && v == 1 ? JS_422 : h == 1 && v == 2 ? JS_244 : h == 2 && v == 2 ? JS_411 : JS_OTHER;
            }
            return 0;
        }
        if (marker == 0xD9 || marker == 0xDA) return -1;
        i += 2 + size;
    }
    return -1;
}

static uint8_t clamp(double v) { return v < 0 ? 0 : v > 255 ? 255 : (uint8_t)(v + 0.5); }

static void ycbcr_to_bgr(int y, int cb, int cr, uint8_t *bgr)
{
    bgr[0] = clamp(y + 1.772 * (cb - 128));
    bgr[1] = clamp(y - 0.344136 * (cb - 128) - 0.714136 * (cr - 128));
    bgr[2] = clamp(y + 1.402 * (cr - 128));
}

static int bgr_stride(int width) { return (width * 3 + 3) & ~3; }

/* Planes of width x height (chroma at the sampling's size) into BGR rows of 4-byte aligned stride. */
static int planes_to_bgr(const uint8_t *src, int width, int height, int shift_x, int shift_y, uint8_t *dst)
{
    int cw = width >> shift_x, ch = height >> shift_y;
    const uint8_t *cb = src + width * height, *cr = cb + cw * ch;
    for (int y = 0; y < height; y++)
        for (int x = 0; x < width; x++) {
            int c = (y >> shift_y) * cw + (x >> shift_x);
            ycbcr_to_bgr(src[y * width + x], cb[c], cr[c], dst + y * bgr_stride(width) + x * 3);
        }
    return 0;
}

int ippJpegYCbCr444ToBgr(const uint8_t *src, int width, int height, uint8_t *dst) { return planes_to_bgr(src, width, height, 0, 0, dst); }

int ippJpegYCbCr422ToBgr(const uint8_t *src, int width, int height, uint8_t *dst) { return planes_to_bgr(src, width, height, 1, 0, dst); }

int ippJpegGrayToBgr(const uint8_t *src, int width, int height, uint8_t *dst)
{
    for (int y = 0; y < height; y++)
        for (int x = 0; x < width; x++)
            memset(dst + y * bgr_stride(width) + x * 3, src[y * width + x], 3);
    return 0;
}

/* Mode 1: pixels (BGR, or gray for one channel, rows of *stride bytes) and planes; mode 2: planes
 * only. The planes are at the size aligned to 8, chroma at the JPEG's sampling; flag[0] = 1 says the
 * planes are filled. */
int ippJpegDecode(const uint8_t *src, int length, int mode, uint8_t **pixels, int *width, int *height, int *stride,
                  uint8_t **planes, uint8_t *flag, double *quality)
{
    Video *v = video_open(AV_CODEC_ID_MJPEG);
    if (!v) return -1;
    int ret = video_decode(v, src, length);
    if (ret != 1) { video_close(v); return -1; }
    AVFrame *f = v->frame;
    int w = align8(f->width), h = align8(f->height), sx, sy;
    switch (f->format) {
    case AV_PIX_FMT_YUVJ444P: case AV_PIX_FMT_YUV444P: sx = 0; sy = 0; break;
    case AV_PIX_FMT_YUVJ422P: case AV_PIX_FMT_YUV422P: sx = 1; sy = 0; break;
    case AV_PIX_FMT_YUVJ440P: case AV_PIX_FMT_YUV440P: sx = 0; sy = 1; break;
    case AV_PIX_FMT_YUVJ420P: case AV_PIX_FMT_YUV420P: sx = 1; sy = 1; break;
    case AV_PIX_FMT_GRAY8: sx = -1; sy = -1; break;
    default: video_close(v); return -1;
    }
    copy_plane(f->data[0], f->linesize[0], f->width, f->height, *planes, w, h);
    if (sx >= 0) {
        int cw = w >> sx, ch = h >> sy;
        int sw = (f->width + (1 << sx) - 1) >> sx, sh = (f->height + (1 << sy) - 1) >> sy;
        copy_plane(f->data[1], f->linesize[1], sw, sh, *planes + w * h, cw, ch);
        copy_plane(f->data[2], f->linesize[2], sw, sh, *planes + w * h + cw * ch, cw, ch);
    }
    if (mode == 1) {
        for (int y = 0; y < f->height; y++)
            for (int x = 0; x < f->width; x++) {
                uint8_t *p = *pixels + y * *stride + x * (sx >= 0 ? 3 : 1);
                int luma = f->data[0][y * f->linesize[0] + x];
                if (sx < 0) *p = luma;
                else {
                    int c1 = f->data[1][(y >> sy) * f->linesize[1] + (x >> sx)];
                    int c2 = f->data[2][(y >> sy) * f->linesize[2] + (x >> sx)];
                    ycbcr_to_bgr(luma, c1, c2, p);
                }
            }
    }
    *width = f->width;
    *height = f->height;
    *flag = 1;
    *quality = 0;
    video_close(v);
    return 0;
}
