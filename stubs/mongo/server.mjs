// Stand-in for a MongoDB server, for the tests and the example: CongoDB, the in-memory
// MongoDB-wire-compatible server of @push.rocks/smartmongo, on 127.0.0.1 at MONGO_PORT (default 27017).
// Its data lives in memory and goes when it stops.
import { congodb } from '@push.rocks/smartmongo';

const port = Number(process.env.MONGO_PORT || 27017);
const server = new congodb.CongoServer({ port, host: '127.0.0.1' });
await server.start();
console.log(`MongoDB stand-in listening on 127.0.0.1:${port}`);

for (const signal of ['SIGINT', 'SIGTERM'])
{
    process.on(signal, async () =>
    {
        await server.stop();
        process.exit(0);
    });
}
