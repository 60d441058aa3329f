/* Stands in for the IPP MP3 decoder (IppMp3Native's ippMP3Decoder): decodes the MPEG audio frames it
 * is given with Debian's libavcodec into interleaved 16-bit samples. */
#include <stdlib.h>
#include <string.h>
#include <libavcodec/avcodec.h>

typedef struct { AVCodecContext *ctx; AVFrame *frame; AVPacket *packet; int16_t *pcm; int pcm_size; } Mp3;

void *decoder_init(void)
{
    const AVCodec *codec = avcodec_find_decoder(AV_CODEC_ID_MP3);
    if (!codec) return NULL;
    av_log_set_level(AV_LOG_QUIET);
    Mp3 *d = calloc(1, sizeof(Mp3));
    d->ctx = avcodec_alloc_context3(codec);
    d->frame = av_frame_alloc();
    d->packet = av_packet_alloc();
    if (avcodec_open2(d->ctx, codec, NULL) < 0) { avcodec_free_context(&d->ctx); free(d); return NULL; }
    return d;
}

static int16_t to_s16(float v) { v *= 32768.0f; return v > 32767 ? 32767 : v < -32768 ? -32768 : (int16_t)v; }

/* Decodes the frames of the input; 0 with the samples (possibly none yet), -1 when the data is no MPEG audio. */
int decoder_getframe(Mp3 *d, const uint8_t *input, int size, int16_t **output, int *output_size, int *consumed, int *sample_rate, int *channels)
{
    *output = NULL; *output_size = 0; *consumed = 0;
    if (!d || size <= 0 || av_new_packet(d->packet, size) < 0) return -1;
    memcpy(d->packet->data, input, size);
    int ret = avcodec_send_packet(d->ctx, d->packet);
    av_packet_unref(d->packet);
    if (ret < 0) return -1;
    *consumed = size;
    int samples = 0;
    while (avcodec_receive_frame(d->ctx, d->frame) == 0) {
        AVFrame *f = d->frame;
        int n = f->nb_samples * f->ch_layout.nb_channels;
        if (samples + n > d->pcm_size) { d->pcm_size = samples + n; d->pcm = realloc(d->pcm, d->pcm_size * sizeof(int16_t)); }
        for (int i = 0; i < f->nb_samples; i++)
            for (int c = 0; c < f->ch_layout.nb_channels; c++) {
                int16_t *out = d->pcm + samples + i * f->ch_layout.nb_channels + c;
                switch (f->format) {
                case AV_SAMPLE_FMT_FLTP: *out = to_s16(((float *)f->extended_data[c])[i]); break;
                case AV_SAMPLE_FMT_FLT: *out = to_s16(((float *)f->data[0])[i * f->ch_layout.nb_channels + c]); break;
                case AV_SAMPLE_FMT_S16P: *out = ((int16_t *)f->extended_data[c])[i]; break;
                default: *out = ((int16_t *)f->data[0])[i * f->ch_layout.nb_channels + c]; break;
                }
            }
        samples += n;
        *sample_rate = f->sample_rate;
        *channels = f->ch_layout.nb_channels;
    }
    *output = d->pcm;
    *output_size = samples * (int)sizeof(int16_t);
    return 0;
}

int decoder_finalize(Mp3 *d)
{
    if (!d) return 0;
    avcodec_free_context(&d->ctx); av_frame_free(&d->frame); av_packet_free(&d->packet); free(d->pcm); free(d);
    return 0;
}
